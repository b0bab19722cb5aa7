// Stand-in for Unity's AndroidJavaObject and AndroidJavaClass (UnityEngine): there is no Android VM here; calls are recorded in Host.AndroidCalls and return default values.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; Record("<init>", args); }

        protected void Record(string method, object[] args)
        {
            Host.AndroidCalls.Add(className + "." + method + "(" + string.Join(", ", (args ?? new object[0]).Select(a => a?.ToString() ?? "null")) + ")");
        }

        public void Call(string methodName, params object[] args) { Record(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { Record(methodName, args); return default(T); }
        public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { Record(methodName, args); return default(T); }
        public T Get<T>(string fieldName) { Record(fieldName, null); return default(T); }
        public void Set<T>(string fieldName, T value) { Record(fieldName, new object[] { value }); }
        public T GetStatic<T>(string fieldName) { Record(fieldName, null); return default(T); }
        public void SetStatic<T>(string fieldName, T value) { Record(fieldName, new object[] { value }); }
        /// <summary>
        /// Disposing does nothing and records nothing here. Unity's Dispose releases the underlying
        /// Java object reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
