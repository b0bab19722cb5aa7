/*
 * Unity component that, each frame, reads whatever data the socket has available into _recvBuf. It
 * splits that data into whole packages using the header's Len and dispatches each package by
 * command id. An encrypted body is decrypted into _msgBuf after the header is copied there; a
 * plain package is copied there whole. Either way, handlers see the header followed by the body,
 * starting at index 0. A partial package left at the end is moved to the front of _recvBuf and
 * completed on a later frame.
 */
using System;
using System.Net.Sockets;
using Assets.Core.Network;
using CProto;
using UnityEngine;

internal class Receiver : MonoBehaviour
    {
        public TcpClient TcpClient;
        public AESCryptor Cryptor;
        public NetworkEventDispacher EventDispacher { get; set; }

        private int _recvedBytes;

        private byte[] _recvBuf = new byte[NetworkManager.MsgMaxSrvLength];

        private byte[] _msgBuf = new byte[NetworkManager.MsgMaxSrvLength];

        private readonly ProtocolHead _head = new ProtocolHead();

        private bool _disposed;

        public void Reset(TcpClient tcpClient)
        {
            TcpClient = tcpClient;

            _recvedBytes = 0;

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

            if (!TcpClient.Connected)
            {
                return;
            }

            try
            {
                var networkStream = TcpClient.GetStream();
                if (networkStream.DataAvailable)
                {
                    Debug.Log("start recv cs msg, recv = " + _recvedBytes);
                    // Appends after the bytes kept from the last frame, never past the buffer's
                    // end.
                    var maxLength = (int) NetworkManager.MsgMaxSrvLength - _recvedBytes;
                    var recvedBytes = networkStream.Read(_recvBuf, _recvedBytes, maxLength);
                    _recvedBytes += recvedBytes;

                    var srvPkgStartIndex = 0u;
                    while (_recvedBytes >= NetworkManager.HeadLength && !_disposed)
                    {
                        // Only the seven header bytes are decoded here; the body is touched only
                        // once Len bytes are buffered.
                        _head.Decode(ref _recvBuf, (int) srvPkgStartIndex, (int) srvPkgStartIndex + NetworkManager.HeadLength);
                        // A Len below the header size is treated as a corrupt stream: buffered
                        // data is dropped and the socket is closed.
                        if (_head.Len < NetworkManager.HeadLength)
                        {
                            Debug.LogError("recv invalid msg length: " + _head.Len);
                            _recvedBytes = 0;
                            TcpClient.Close();
                            break;
                        }

                        if (_recvedBytes >= _head.Len)
                        {
                            int msgLen = _head.Len;
                            if (_head.Crypted > 0)
                            {
                                ArrayHelper.Copy(_recvBuf, srvPkgStartIndex, _msgBuf, 0, NetworkManager.HeadLength);
                                // msgLen becomes the length Decrypting returns plus the header, so
                                // handlers get the decrypted size rather than Len.
                                msgLen = Cryptor.Decrypting(_recvBuf, (int)(srvPkgStartIndex + NetworkManager.HeadLength), _msgBuf, NetworkManager.HeadLength, _head.Len - NetworkManager.HeadLength);
                                msgLen += NetworkManager.HeadLength;
                            }
                            else
                            {
                                ArrayHelper.Copy(_recvBuf, srvPkgStartIndex, _msgBuf, 0, _head.Len);
                            }

                            // A throwing handler is logged, and the loop moves on to the next
                            // package.
                            try
                            {
                                if (!_disposed && EventDispacher != null)
                                {
                                    EventDispacher.TriggerMsgEvent(_head.Cmd, ref _msgBuf, msgLen);
                                }
                            }
                            catch (Exception e)
                            {
                                Debug.LogError("network message handle error, cmdID: " + (CProto.command)_head.Cmd + "  error: " + e.Message);
                            }

                            // Example: with 30 bytes buffered and a 12-byte package, the cursor
                            // moves to 12 and 18 bytes remain for the next pass.
                            srvPkgStartIndex += _head.Len;
                            _recvedBytes -= _head.Len;
                        }
                        else
                        {
                            break;
                        }
                    }

                    if (_recvedBytes > 0)
                    {
                        // Shifts the leftover bytes to index 0; ArrayHelper copies forward, so the
                        // overlap is handled.
                        ArrayHelper.Copy(_recvBuf, srvPkgStartIndex, _recvBuf, 0, (uint)_recvedBytes);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError("recv data exception: " + e.Message + e.TargetSite);
            }
        }
    }
