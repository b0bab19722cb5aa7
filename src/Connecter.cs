/*
 * Unity component that opens the shared TcpClient either synchronously or asynchronously and turns
 * the outcome into connect and disconnect events. The async callback runs on a pool thread, so it
 * only sets the volatile _conectOver flag. Update, on the main thread, then checks Connected and
 * raises the result. Update also raises one disconnect event when a client that was reported
 * connected stops being connected.
 */
using System;
using System.Net.Sockets;
using Assets.Core.Network;
using UnityEngine;

internal class Connecter : MonoBehaviour
    {
        public string IP { get; set; }

        public int Port { get; set; }

        public TcpClient TcpClient { get; set; }

        public NetworkEventDispacher EventDispacher { get; set; }

        /// <summary>
        /// True from a reported successful connect until the disconnect event, so that event fires
        /// once per connection.
        /// </summary>
        private bool _connectState;

        /// <summary>
        /// Set by the callback thread and cleared by Update, hence volatile.
        /// </summary>
        private volatile bool _conectOver;

        private bool _disposed;

        private void OnDestroy()
        {
            if (TcpClient == null)
            {
                return;
            }

            TcpClient.Close();
        }

        /// <summary>
        /// The new client and the cleared flag are published under the same lock the callback
        /// takes, so a late callback from the old client sees a different TcpClient and does
        /// nothing.
        /// </summary>
        public void Reset(TcpClient tcpClient)
        {
            if (TcpClient != null)
            {
                TcpClient.Close();
            }

            lock (this)
            {
                TcpClient = tcpClient;
                _conectOver = false;
            }
            _connectState = false;
            _disposed = false;
        }

        public void Dispose()
        {
            _disposed = true;
        }

        private void Update()
        {
            if (_disposed)
            {
                return;
            }

            if (_conectOver)
            {
                _conectOver = false;

                // EndConnect failures are swallowed in the callback, so a failed attempt shows up
                // here only as Connected being false.
                if (!TcpClient.Connected)
                {
                    _connectState = false;

                    SendReslut(NetworkConnectResult.Failed);
                }
                else
                {
                    _connectState = true;

                    SendReslut(NetworkConnectResult.Succeed);
                }
            }

            if (TcpClient != null)
            {
                if (!TcpClient.Connected)
                {
                    // Fires only after a reported success, so a client that never connected raises
                    // no disconnect.
                    if (_connectState)
                    {
                        _connectState = false;

                        EventDispacher.TriggerDisConnectEvent();
                    }
                }
            }
        }

        public void AsyncConnect()
        {
            if (TcpClient.Connected)
            {
                SendReslut(NetworkConnectResult.AlreadyConnect);
                return;
            }

            _conectOver = false;
            // Passing the client as state lets the callback tell which client it belongs to after
            // a Reset.
            TcpClient.BeginConnect(IP, Port, OnAsyncConnectOver, TcpClient);
        }

        public NetworkConnectResult SyncConnect()
        {
            if (TcpClient.Connected)
            {
                SendReslut(NetworkConnectResult.AlreadyConnect);

                return NetworkConnectResult.AlreadyConnect;
            }

            var connectSucceed = true;
            try
            {
                // Blocks the caller until the connect completes or throws; any exception counts as
                // failure.
                TcpClient.Connect(IP, Port);
            }
            catch (Exception)
            {
                connectSucceed = false;
            }

            if (!connectSucceed)
            {
                _connectState = false;
                SendReslut(NetworkConnectResult.Failed);
                return NetworkConnectResult.Failed;
            }

            _connectState = true;
            SendReslut(NetworkConnectResult.Succeed);
            return NetworkConnectResult.Succeed;
        }

        public void Disconnect()
        {
            if (!TcpClient.Connected)
            {
                return;
            }

            var disconnectSucceed = true;
            try
            {
                TcpClient.Close();
            }
            catch
            {
                disconnectSucceed = false;
            }

            if (disconnectSucceed)
            {
                _connectState = false;
                EventDispacher.TriggerDisConnectEvent();
            }
        }

        private void OnAsyncConnectOver(IAsyncResult asyncResult)
        {
            var tcpClient = (TcpClient) asyncResult.AsyncState;
            try
            {
                tcpClient.EndConnect(asyncResult);
            }
            catch (Exception)
            {
            }

            lock (this)
            {
                // Only the currently owned client sets the flag; callbacks from replaced clients
                // are ignored.
                if (tcpClient == TcpClient)
                {
                    _conectOver = true;
                }
            }
        }

        public void SendReslut(NetworkConnectResult result)
        {
            EventDispacher.TriggerConnectEvent(result);
        }

        public bool Connected()
        {
            if (TcpClient != null)
            {
                return TcpClient.Connected;
            }

            return false;
        }
    }
