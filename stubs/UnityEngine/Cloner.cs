// Stand-in for Unity's Instantiate (UnityEngine internals): deep clone of a GameObject hierarchy, copying serialized fields and remapping references inside the clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Instantiate(Object original, Transform parent)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) return CloneAsset(original);

            var map = new Dictionary<Object, Object>();
            // The parent argument is never used, so the clone always becomes a scene root, while
            // Unity places it under parent.
            var copy = CloneTree(srcGo.transform, null, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
            copy.name = srcGo.name + "(Clone)";
            Host.AddRoot(copy);
            // wake the clone like a freshly loaded object
            Host.BuildScene(() =>
            {
                foreach (var t in copy.transform.Subtree().ToList())
                    foreach (var c in t.gameObject.components.ToList())
                        if (c is MonoBehaviour b) Host.Sync(b);
            });
            return map[original];
        }

        static GameObject CloneTree(Transform src, Transform parent, Dictionary<Object, Object> map)
        {
            var sg = src.gameObject;
            var go = new GameObject(sg.name, true, sg.placeholder);
            go.isAsset = false;
            go.tag = sg.tag;
            go.layer = sg.layer;
            go.SetActiveQuiet(sg.activeSelf);
            if (parent != null) go.transform.AttachQuiet(parent);
            go.transform.localPosition = src.localPosition;
            go.transform.localRotation = src.localRotation;
            go.transform.localScale = src.localScale;
            map[sg] = go;
            map[src] = go.transform;
            foreach (var c in sg.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour sb) ((Behaviour)nc).SetEnabledQuiet(sb.enabled);
                go.AttachClone(nc);
                map[c] = nc;
            }
            foreach (var child in src.children.ToList())
                if (!child.gameObject.destroyed) CloneTree(child, go.transform, map);
            return go;
        }

        // Script fields: those Unity serializes. Engine components (Camera, Animation ...): all their own state.
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = !Placeholders.IsGameType(t);
                foreach (var f in t.GetFields(Fields))
                {
                    if (f.IsLiteral || (f.IsInitOnly && !engine)) continue;
                    if (!engine && (f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) || !Serializable(f.FieldType))) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, 0, engine));
                }
            }
            dst.AfterClone();
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.IsValueType) return t.Namespace == "UnityEngine" || t.IsSerializable;
            return t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !t.IsAbstract && !(t.Namespace ?? "").StartsWith("System");
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int level, bool shallow)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (shallow || level > 8 || v is string || v.GetType().IsValueType) return v;
            var t = v.GetType();
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, level + 1, false), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) nl.Add(CopyValue(e, map, level + 1, false));
                return nl;
            }
            if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return v;
            var copy = Activator.CreateInstance(t, true);
            for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (var f in bt.GetFields(Fields))
                    if (!f.IsLiteral && !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType))
                        f.SetValue(copy, CopyValue(f.GetValue(v), map, level + 1, false));
            return copy;
        }

        // non-GameObject assets (materials, textures ...): a member-wise copy
        static Object CloneAsset(Object original)
        {
            var copy = original.ShallowCopy();
            copy.name = original.name + "(Clone)";
            return copy;
        }
    }
}
