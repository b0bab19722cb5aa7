using System.IO;
using System.Reflection;
using System.Collections.Generic;

namespace Assets.Core.DataManager
{
    /// <summary>
    /// Keyed table of records of type T decoded back to back from one resource file.
    /// </summary>
    public class DataManager<T> where T : DataBase
    {
        private Dictionary<object, T> _data = new Dictionary<object, T>();

        public Dictionary<object, T> Data
        {
            get { return _data; }
        }


        /// <summary>
        /// 装载数据文件
        /// </summary>
        /// <param name="dataFile">数据文件</param>
        public void Load(string dataFile)
        {
            // Reloading replaces all earlier entries.
            _data.Clear();

            // A missing resource or a non-text asset makes textAsset null and the next line
            // throws.
            UnityEngine.TextAsset textAsset = ResourceMgr.Load(dataFile) as UnityEngine.TextAsset;
            MemoryStream stream = new MemoryStream(textAsset.bytes);

            T obj;
            System.Type objType = typeof(T);
            // T needs a parameterless constructor, public or not; otherwise objConstructor is null
            // and Invoke throws.
            ConstructorInfo objConstructor = objType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new System.Type[] { }, new ParameterModifier[] { });

            // The probe byte detects end of stream; seeking back one byte lets Decode read the
            // record from its first byte.
            while (stream.ReadByte() != -1)
            {
                // 执行构造函数
                obj = (T)objConstructor.Invoke(new object[] { });

                // 解包
                stream.Seek(-1, SeekOrigin.Current);
                obj.Decode(stream);

                // On a duplicate key the first record is kept and later ones are only logged.
                if (_data.ContainsKey(obj.Key()))
                {
                    UnityEngine.Debug.LogError("Same key (" + obj.Key() + ") already existed in file: " + dataFile);
                }
                else
                {
                    _data.Add(obj.Key(), obj);
                }
            }
        }

        /// <summary>
        /// 通过key获取数据
        /// </summary>
        /// <param name="key">key</param>
        public DataBase GetData(short key)
        {
            // The short key is boxed, so it matches only entries whose Key() returns a boxed short
            // equal to it.
            if (_data.ContainsKey(key))
            {
                return _data[key];
            }

            return null;
        }
        /// <summary>
        /// 获取数据中对应数据Key（索引）列表
        /// </summary>
        /// <param name="keyList">数据key列表</param>
        public void GetKeyList(ref List<object> keyList)
        {
            // Filled only when the caller passes null; a non-null list is left unchanged.
            if (keyList == null)
            {
                keyList = new List<object>(_data.Keys);
            }
        }

        /// <summary>
        /// 获取数据的数量
        /// </summary>
        public int GetDataCount()
        {
            return _data.Count;
        }
    }
}
