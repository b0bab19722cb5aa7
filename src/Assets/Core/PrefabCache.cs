/*
 * Caches prefabs loaded through ResourceMgr.Load by path, so repeated loads of one path return the
 * same GameObject until Clear empties the cache.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Assets.Core
{
    public class PrefabCache
    {
        private Dictionary<string, GameObject> _prefabDict = new Dictionary<string, GameObject>();
        public static readonly PrefabCache Instance = new PrefabCache();
        public PrefabCache() { }
        public GameObject Load(string path)
        {
            //加入缓存
            if (_prefabDict.ContainsKey(path))
                return _prefabDict[path];
            GameObject obj = ResourceMgr.Load(path) as GameObject;
            // Failed loads are not cached, so a later call for the same path asks ResourceMgr
            // again.
            if (obj != null)
            {
                _prefabDict[path] = obj;
            }
            return obj;
        }
        public void Clear()
        {
            _prefabDict.Clear();
        }
    }
}
