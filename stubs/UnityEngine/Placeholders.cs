// Stand-in for editor-made content (UnityEngine internals): blank placeholder objects whose missing children/components appear when asked for, and the editor-style filling of a script's serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Placeholders
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly List<Type> filling = new List<Type>();   // scripts whose fields are being filled, outermost first

        internal static GameObject CreateChild(Transform parent, string name)
        {
            var go = new GameObject(name, true, true);   // built detached, then hung under parent
            go.isAsset = parent.gameObject.isAsset;
            go.transform.AttachQuiet(parent);
            go.layer = parent.gameObject.layer;
            return go;
        }

        // a component class that GetComponent may add to a placeholder
        internal static bool CanAdd(Type t)
        {
            return t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters
                && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform)
                && !IsGraph(t);
        }

        // a uScript graph's component is added by the code that plays the graph, which asks whether one is running
        static bool IsGraph(Type t)
        {
            for (; t != null; t = t.BaseType) if (t.Name == "uScriptCode") return true;
            return false;
        }

        internal static bool IsGameType(Type t)
        {
            var n = t.Assembly.GetName().Name;
            return n != "UnityEngine" && n != "mscorlib" && n != "netstandard" && !n.StartsWith("System") && !n.StartsWith("Microsoft");
        }

        // The fields Unity serializes: public or [SerializeField], not static/readonly/[NonSerialized], declared in the class or a base below MonoBehaviour.
        internal static IEnumerable<FieldInfo> SerializedFields(Type type, Type stopAt)
        {
            for (var t = type; t != null && t != stopAt && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                    if (!f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                        yield return f;
        }

        // Fills a game script's null serialized fields as the editor would have: placeholder children for objects, empty strings/arrays/lists, new [Serializable] instances.
        internal static void FillFields(Component c)
        {
            // Only the game's own scripts: the outside libraries' components (NGUI …) find what they need themselves.
            if (!(c is MonoBehaviour) || c.GetType().Assembly.GetName().Name != "Assembly-CSharp" || filling.Count > 2) return;
            filling.Add(c.GetType());
            try
            {
                foreach (var f in SerializedFields(c.GetType(), typeof(MonoBehaviour)))
                {
                    if (f.GetValue(c) != null) continue;
                    var ft = f.FieldType;
                    // a reference back to a script of the kind being filled points at existing content, not a new copy
                    if (filling.Any(t => ft.IsAssignableFrom(t) || t.IsAssignableFrom(ft))) continue;
                    object v = null;
                    // a child of that name already there is the one the editor pointed at
                    Transform existing = null;
                    foreach (Transform t in c.transform) if (t.name == f.Name) { existing = t; break; }
                    GameObject child = existing != null ? existing.gameObject : null;
                    if (ft == typeof(GameObject)) v = child ?? CreateChild(c.transform, f.Name);
                    else if (ft == typeof(Transform)) v = (child ?? CreateChild(c.transform, f.Name)).transform;
                    else if (CanAdd(ft)) { child = child ?? CreateChild(c.transform, f.Name); v = (object)child.GetComponents<Component>().FirstOrDefault(ft.IsInstanceOfType) ?? child.AddComponent(ft); }
                    else if (typeof(Object).IsAssignableFrom(ft)) v = BlankAsset(ft, f.Name);
                    else v = PlainValue(ft, 0);
                    if (v != null) f.SetValue(c, v);
                }
            }
            finally { filling.RemoveAt(filling.Count - 1); }
        }

        // blank art for asset-typed fields (materials, textures, clips)
        internal static Object BlankAsset(Type t, string name)
        {
            if (t.IsAbstract || typeof(Component).IsAssignableFrom(t) || t == typeof(TextAsset) || t == typeof(Object)) return null;
            if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            var o = (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }

        // string -> "", array -> empty, List<T> -> empty, [Serializable] class -> new instance with its own fields filled
        internal static object PlainValue(Type ft, int level)
        {
            if (ft == typeof(string)) return "";
            if (ft.IsArray) return Array.CreateInstance(ft.GetElementType(), 0);
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
            if (ft.IsClass && !ft.IsAbstract && ft.IsSerializable && !typeof(Delegate).IsAssignableFrom(ft) && level < 3
                && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                && IsGameType(ft))
            {
                var o = Activator.CreateInstance(ft, true);
                foreach (var f in SerializedFields(ft, typeof(object)))
                    if (f.GetValue(o) == null && !typeof(Object).IsAssignableFrom(f.FieldType))
                    {
                        var v = PlainValue(f.FieldType, level + 1);
                        if (v != null) f.SetValue(o, v);
                    }
                return o;
            }
            return null;
        }
    }
}
