/*
 * Holds one instance per type T. Create builds it by reflection through its parameterless
 * constructor, public or not, and Instance returns it. Destroy disposes it and clears the slot.
 * Calling Create again logs an error and then replaces the stored instance.
 */
using System;
using System.Reflection;
using Assets.Core.Helper;
using UnityEngine;


namespace Assets.Core
{
    public static class Module<T> where T : class, IDisposable
    {
        private static T _instance;

        public static T Create()
        {
            if (_instance != null)
            {
                Debug.LogError("Module recreated.");
            }
            Type type = typeof(T);
            ConstructorInfo ci = type.GetConstructor(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[0], new ParameterModifier[0]);
            return _instance = (T)ci.Invoke(new object[0]);
        }

        public static void Destroy()
        {
            if (_instance != null)
            {
                _instance.Dispose();
                _instance = null;
            }
        }


        public static T Instance
        {
            get { return _instance; }
        }
    }
}
