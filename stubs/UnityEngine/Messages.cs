// Stand-in for Unity's script method dispatch (UnityEngine internals): finds script methods by name (any visibility, class or base), cached per type, and calls them logging faults.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        // argCount 0: a method without parameters (else one with a single parameter); 1: one parameter (else none)
        public static MethodInfo Find(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            lock (cache)
            {
                if (cache.TryGetValue(key, out var hit)) return hit;
                MethodInfo found = null, fallback = null;
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                {
                    foreach (var m in t.GetMethods(Flags))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition) continue;
                        int n = m.GetParameters().Length;
                        if (n == argCount) { found = m; break; }
                        if (n <= 1 && fallback == null) fallback = m;
                    }
                    if (found != null) break;
                }
                found = found ?? fallback;
                cache[key] = found;
                return found;
            }
        }

        // Calls m on target; a fault inside is logged as Unity does and null returned.
        public static object Invoke(object target, MethodInfo m, object arg)
        {
            var ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                var pt = ps[0].ParameterType;
                if (arg == null) args = new[] { pt.IsValueType ? Activator.CreateInstance(pt) : null };
                else if (pt.IsInstanceOfType(arg)) args = new[] { arg };
                else
                {
                    try { args = new[] { Convert.ChangeType(arg, pt) }; }
                    catch { Debug.LogError("Failed to call function " + m.Name + " of class " + m.DeclaringType.Name + ": argument of type " + arg.GetType().Name); return null; }
                }
            }
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        // Calls a lifecycle method by name if the script declares it.
        public static object Call(MonoBehaviour b, string name)
        {
            var m = Find(b.GetType(), name, 0);
            if (m == null || m.GetParameters().Length != 0) return null;
            return Invoke(b, m, null);
        }

        // SendMessage: every script of an active object that has the method gets it; returns whether any had it.
        public static bool Send(GameObject go, string name, object arg)
        {
            if (go == null || !go.activeInHierarchy || string.IsNullOrEmpty(name)) return false;
            bool got = false;
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.destroyed) continue;
                var m = Find(b.GetType(), name, arg != null ? 1 : 0);
                if (m == null) continue;
                got = true;
                // a message to a coroutine method runs it as a coroutine, as Unity does
                if (Invoke(b, m, arg) is System.Collections.IEnumerator routine) b.StartCoroutine(routine);
            }
            return got;
        }
    }
}
