/*
 * Unity component that queues encoded messages in a BufPool and writes at most one per frame, in
 * queue order. SendMsg stamps the protocol version and crypt flag and encodes the message into a
 * pooled buffer. When encryption is on, it encrypts the body in place and rewrites the header so
 * Len matches the encrypted size. A failed write puts the buffer back at the end of the queue for
 * a later frame.
 */
using System;
using System.Net.Sockets;
using Assets.Core.Network;
using CProto;
using UnityEngine;

internal class Sender : MonoBehaviour
    {
        public byte Crypted;

        public TcpClient TcpClient;

        public AESCryptor Cryptor;

        private bool _disposed = false;

        private readonly BufPool _bufPool = new BufPool();

        private readonly ProtocolHead _head = new ProtocolHead();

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

            try
            {
                if (TcpClient.Connected)
                {
                    if (_bufPool.GetUsingBufCount() > 0)
                    {
                        var bufObject = _bufPool.TakeUsingBuf(0);

                        var sendSuccess = true;
                        try
                        {
                            var networkStream = TcpClient.GetStream();

                            networkStream.Write(bufObject.Buf, 0, bufObject.UseLength);
                        }
                        catch (Exception e)
                        {
                            sendSuccess = false;

                            Debug.LogError("Error send msg to server, msgID: " + bufObject.MsgId + ". Error: " + e.Message);
                        }

                        if (sendSuccess)
                        {
                            _bufPool.GivebackFreeBuf(bufObject);
                        }
                        else
                        {
                            _bufPool.PushUsingBuf(bufObject);
                        }
                    }
                }
            }
            catch (Exception)
            {
                Debug.LogError("Network sender run error.");
            }
        }

        public void Reset(TcpClient tcpClient)
        {
            TcpClient = tcpClient;

            // Queued messages for the previous client go back to the free list unsent.
            _bufPool.Reset();

            _disposed = false;
        }

        public void SendMsg(ProtocolHead cltPkgBody)
        {
            if (cltPkgBody == null)
            {
                return;
            }

            cltPkgBody.ProtoVer = NetworkManager.Version;
            // A message's own nonzero flag takes precedence over the connection default.
            if (cltPkgBody.Crypted == 0)
            {
                cltPkgBody.Crypted = Crypted;
            }

            var emptyBuf = _bufPool.TakeFreeBuf();
            emptyBuf.MsgId = cltPkgBody.Cmd;

            var fillBufSize = (int)NetworkManager.MsgMaxCltLength;
            // fillBufSize goes in as the capacity and comes back as the full package length,
            // header included.
            cltPkgBody.Encode(ref emptyBuf.Buf, ref fillBufSize, 0);

            if (cltPkgBody.Crypted > 0)
            {
                // Encrypts the body in place from index 7 and returns its new length; the header
                // is then rebuilt because Len must cover the encrypted size.
                fillBufSize = Cryptor.Encrypting(emptyBuf.Buf, NetworkManager.HeadLength, emptyBuf.Buf, NetworkManager.HeadLength, fillBufSize - NetworkManager.HeadLength);
                emptyBuf.UseLength = NetworkManager.HeadLength + fillBufSize;

                _head.Cmd = cltPkgBody.Cmd;
                // Any nonzero flag goes on the wire as 1.
                _head.Crypted = 1;
                _head.ProtoVer = cltPkgBody.ProtoVer;
                _head.Len = (ushort)emptyBuf.UseLength;

                fillBufSize = NetworkManager.HeadLength;
                // Rewrites only bytes 0 to 6, leaving the body bytes untouched.
                _head.Encode(ref emptyBuf.Buf, ref fillBufSize, 0);
            }
            else
            {
                emptyBuf.UseLength = fillBufSize;
            }

            _bufPool.PushUsingBuf(emptyBuf);
        }
    }
