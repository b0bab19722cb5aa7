// Stand-in for Unity's Resources and TextAsset (UnityEngine): text assets from files under Host.ResourcesRoot; every other asset is missing art, a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] data = new byte[0];
        public TextAsset() { }
        internal TextAsset(string name, byte[] data) { this.name = name; this.data = data; }
        public byte[] bytes { get { return data; } }
        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".bytes", ".txt", ".json", ".xml" };
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();
        internal static HashSet<(string, Type)> sceneAssets;   // what the scene being built loads (see Host.LoadScene)

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            var type = systemTypeInstance ?? typeof(Object);
            var key = (path, type);
            sceneAssets?.Add(key);
            if (loaded.TryGetValue(key, out var hit) && !Object.IsNull(hit)) return hit;
            var asset = Find(path, type);
            if (asset != null) loaded[key] = asset;
            return asset;
        }

        static Object Find(string path, Type type)
        {
            string shortName = Path.GetFileName(path);
            if (shortName.Length == 0) return null;   // a folder's path names no asset
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                foreach (var ext in textExtensions)
                {
                    var file = Path.Combine(Host.ResourcesRoot, path + ext);
                    if (File.Exists(file)) return new TextAsset(shortName, File.ReadAllBytes(file));
                }
                if (type == typeof(TextAsset)) return null;
            }
            var art = MissingArt(shortName, type);
            if (art is GameObject prefab) Host.PrefabBuilder?.Invoke(path, prefab);
            return art;
        }

        // A blank stand-in for art made in the editor: a placeholder prefab, or an empty asset of the asked type.
        internal static Object MissingArt(string name, Type type)
        {
            if (type == typeof(Object) || type == typeof(GameObject))
                return new GameObject(name, true, true);
            if (typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name, true, true);
                return go.GetComponent(type);
            }
            if (type.IsAbstract || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                return null;
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        internal static void Forget(IEnumerable<(string, Type)> keys) { foreach (var key in keys) loaded.Remove(key); }

        /// <summary>
        /// Does nothing here, so the asset stays cached, while Unity frees its memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { done = true }; }
    }
}
