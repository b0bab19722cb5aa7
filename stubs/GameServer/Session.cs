// Stand-in for the game's servers: one TCP connection in the client's framing (7-byte big-endian head
// Len/ProtoVer/Cmd/Crypted, tagless body, AES-128-CBC with zero padding through the client's own AESCryptor).
using System;
using System.IO;
using System.Net.Sockets;
using CProto;

namespace StandInServer
{
    public enum Channel { Main, Chat }

    public class Session
    {
        public const int HeadLength = 7;

        public readonly Channel Channel;
        public readonly Server Server;
        /// <summary>Set by the account login (CMD_ALOGINCS) or the chat login.</summary>
        public Account Account;
        public Role Role;

        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly AESCryptor _cryptor = new AESCryptor();
        private readonly object _sendLock = new object();

        public Session(Server server, Channel channel, TcpClient client)
        {
            Server = server;
            Channel = channel;
            _client = client;
            _client.NoDelay = true;
            _stream = client.GetStream();
            SetCryptKey(new byte[16], new byte[16]);   // the client starts with key = IV = 16 zero bytes
        }

        public World World { get { return Server.World; } }

        /// <summary>Installs the key and IV the client will use after the login reply.</summary>
        public void SetCryptKey(byte[] key, byte[] iv) { _cryptor.ResetKey(key, iv); }

        /// <summary>Reads framed messages until the client goes away; each is decrypted and handed to the server.</summary>
        public void Run()
        {
            var head = new byte[HeadLength];
            try
            {
                while (ReadFully(head, HeadLength))
                {
                    int len = (head[0] << 8) | head[1];
                    ushort cmd = (ushort)((head[4] << 8) | head[5]);
                    byte crypted = head[6];
                    if (len < HeadLength) break;   // the client's own Receiver drops such a connection too
                    var body = new byte[len - HeadLength];
                    if (!ReadFully(body, body.Length)) break;
                    if (crypted > 0 && body.Length > 0)
                        body = _cryptor.Decrypting(body, 0, body.Length) ?? new byte[0];
                    // The message as the CProto decoders read it: plain head, then the (zero-padded) plain body.
                    var msg = new byte[HeadLength + body.Length];
                    Array.Copy(head, msg, HeadLength);
                    Array.Copy(body, 0, msg, HeadLength, body.Length);
                    Server.Dispatch(this, cmd, msg, msg.Length);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally { Close(); }
        }

        private bool ReadFully(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        /// <summary>Encodes a reply with the client's own message class and sends it in plain text (Crypted = 0).</summary>
        public void Send(ushort cmd, ProtocolHead msg)
        {
            var buffer = new byte[65535];
            int size = buffer.Length;
            msg.Cmd = cmd;
            msg.ProtoVer = 1;
            msg.Crypted = 0;
            msg.Encode(ref buffer, ref size, 0);   // size: head + body
            lock (_sendLock)
            {
                try { _stream.Write(buffer, 0, size); }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
            Server.RecordSent(Channel, cmd);
        }

        public void Close()
        {
            try { _client.Close(); } catch (Exception) { }
        }
    }
}
