/*
 * Unity component that bundles one TCP connection. Awake creates the TcpClient, dispatcher and
 * AESCryptor, then adds Connecter, Sender and Receiver to the same GameObject and hands each the
 * shared client. Those three run in their own Update calls. So connect results arrive as events,
 * sends go out on later frames, and received packages reach handlers registered by command id.
 * ResetConnection switches all three to a new client together.
 */
using System.Net.Sockets;
using Assets.Core.Network;
using CProto;
using UnityEngine;

public class TcpInstance : MonoBehaviour
    {
        private TcpClient _tcpClient;

        private Connecter _connecter;

        private Receiver _receiver;

        private Sender _sender;

        private NetworkEventDispacher _eventDispacher;

        private AESCryptor _cryptor;

        /// <summary>
        /// Default crypt flag, mirrored to the Sender so that messages without their own flag use
        /// it.
        /// </summary>
        private byte _crypted;

        public byte Crypted
        {
            get
            {
                return _crypted;
            }

            // _sender is null only before Awake, and Awake copies _crypted across itself.
            set
            {
                _crypted = value;

                if (_sender != null)
                {
                    _sender.Crypted = _crypted;
                }
            }
        }

        public string Name { get; set; }

        public string IP
        {
            get
            {
                if (_connecter)
                {
                    return _connecter.IP;
                }

                return string.Empty;
            }

            // Without a Connecter the value is dropped, and the getters return empty or 0.
            set
            {
                if (_connecter)
                {
                    _connecter.IP = value;
                }
            }
        }

        public int Port
        {
            get
            {
                if (_connecter)
                {
                    return _connecter.Port;
                }

                return 0;
            }

            set
            {
                if (_connecter)
                {
                    _connecter.Port = value;
                }
            }
        }

        private void Awake()
        {
            _tcpClient = new TcpClient();
            _eventDispacher = new NetworkEventDispacher();
            _cryptor = new AESCryptor();

            _connecter = gameObject.AddComponent<Connecter>();
            _sender = gameObject.AddComponent<Sender>();
            _receiver = gameObject.AddComponent<Receiver>();

            _connecter.TcpClient = _tcpClient;
            _connecter.EventDispacher = _eventDispacher;

            _receiver.TcpClient = _tcpClient;
            _receiver.EventDispacher = _eventDispacher;
            _receiver.Cryptor = _cryptor;

            _sender.TcpClient = _tcpClient;
            _sender.Cryptor = _cryptor;
            _sender.Crypted = _crypted;

            Debug.Log("Send buffer size: " + _tcpClient.SendBufferSize);
            Debug.Log("Send time out: " + _tcpClient.SendTimeout);
            Debug.Log("Receive buffer size: " + _tcpClient.ReceiveBufferSize);
            Debug.Log("Receive time out: " + _tcpClient.ReceiveTimeout);
        }

        public void ResetConnection()
        {
            // Connecter.Reset closes the old client, then each component takes the new one;
            // Sender's queue is discarded and Receiver's partial data cleared.
            _tcpClient = new TcpClient();

            _connecter.Reset(_tcpClient);
            _receiver.Reset(_tcpClient);
            _sender.Reset(_tcpClient);
        }

        // Connect to server with synchronous operation.
        public NetworkConnectResult SyncConnect()
        {
            // Blocks until connected or failed, and also raises the connect event.
            return _connecter.SyncConnect();
        }

        // Connect to server with asynchronous operation.
        public void AsyncConnect()
        {
            // Returns at once; the result arrives later as a connect event from Connecter's
            // Update.
            _connecter.AsyncConnect();
        }

        // Disconnect.
        public void Disconnect()
        {
            // Raises the disconnect event only if the client was connected and Close did not
            // throw.
            _connecter.Disconnect();
        }

        // Being connected or not?
        public bool Connected()
        {
            if (_connecter)
            {
                return _connecter.Connected();
            }

            return false;
        }

        public void SetCryptKey(byte[] key, byte[] IV)
        {
            if (_cryptor != null)
            {
                // Sender and Receiver share this cryptor, so the new key applies in both
                // directions.
                _cryptor.ResetKey(key, IV);
            }
        }

        public TcpClient GetTcp()
        {
            // Returns the current client, which changes after ResetConnection.
            return _tcpClient;
        }

        #region Data Interacting Inteface

        public void SendMsg(ProtocolHead cltPkgBody)
        {
            // Only queues the message; it is written during a later Sender Update, and only while
            // connected.
            _sender.SendMsg(cltPkgBody);
        }

        #endregion

        #region Event Handler

        public void RegisterMsg(ushort msgId, PkgMsgEventHandler eventHandler)
        {
            // Several handlers may share one id, and each is invoked for every package with that
            // command.
            _eventDispacher.RegisterMsgEvent(msgId, eventHandler);
        }

        public void UnregisterMsg(ushort msgId, PkgMsgEventHandler eventHandler)
        {
            _eventDispacher.UnregisterMsgEvent(msgId, eventHandler);
        }

        public void RegisterConnect(ConnectEventHandler eventHandler)
        {
            _eventDispacher.RegisterConnectEvent(eventHandler);
        }

        public void UnregisterConnect(ConnectEventHandler eventHandler)
        {
            _eventDispacher.UnregisterConnectEvent(eventHandler);
        }

        public void RegisterDisconnect(DisconnectEventHandler eventHandler)
        {
            _eventDispacher.RegisterDisconnectEvent(eventHandler);
        }

        public void UnregisterDisconnect(DisconnectEventHandler eventHandler)
        {
            _eventDispacher.UnregisterDisconnectEvent(eventHandler);
        }

        #endregion Event Handler

        public void Dispose()
        {
            // Stops all three Update loops without closing the socket; when NetworkManager
            // destroys the GameObject afterwards, Connecter's OnDestroy closes it.
            if (_receiver)
            {
                _receiver.Dispose();
            }

            if (_sender)
            {
                _sender.Dispose();
            }

            if (_connecter)
            {
                _connecter.Dispose();
            }
        }

        public void StopReceiver()
        {
            // Stops only reception; sending and connection tracking keep running.
            _receiver.Dispose();
        }
    }
