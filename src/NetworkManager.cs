/*
 * Scene singleton that creates, looks up and destroys named TcpInstance components, each on its
 * own child GameObject. Instance is set in Awake and cleared in OnDestroy. Names are unique keys:
 * creating with an existing name returns the existing instance and ignores the new crypted value.
 */
using System.Collections.Generic;
using UnityEngine;

internal class NetworkManager : MonoBehaviour
    {
        public const ushort Version = 1;

        /// <summary>
        /// Sizes the pooled send buffers; the larger limit below sizes the receive and message
        /// buffers.
        /// </summary>
        public const uint MsgMaxCltLength = 20500;
        public const uint MsgMaxSrvLength = 200000;

        /// <summary>
        /// Matches the seven bytes ProtocolHead writes: three shorts and one byte.
        /// </summary>
        public static ushort HeadLength = 7;

        public static NetworkManager Instance = null;

        private readonly Dictionary<string, TcpInstance> _tcpInstances = new Dictionary<string, TcpInstance>();

        private void Awake()
        {
            Instance = this;
        }

        private void OnDestroy()
        {
            Instance = null;
        }

        private void OnApplicationPause(bool pauseStatus)
        {
        }

        public TcpInstance CreateTcpInstance(string name, byte crypted)
        {
            if (_tcpInstances.ContainsKey(name))
            {
                return _tcpInstances[name];
            }

            var tcpObj = new GameObject(name)
                             {
                                 transform = { parent = transform }
                             };

            var ret = tcpObj.AddComponent<TcpInstance>();

            ret.Crypted = crypted;
            ret.Name = name;
            _tcpInstances.Add(name, ret);
            return ret;
        }

        public TcpInstance GetTcpInstance(string name)
        {
            if (_tcpInstances.ContainsKey(name))
            {
                return _tcpInstances[name];
            }

            return null;
        }

        public void DestoryTcpInstance(TcpInstance instance)
        {
            // Unity's bool test on a component is false for null and for already-destroyed
            // objects.
            if (instance)
            {
                if (_tcpInstances.ContainsKey(instance.Name))
                {
                    _tcpInstances.Remove(instance.Name);
                }

                instance.Dispose();
                Destroy(instance.gameObject);
            }
        }
    }
