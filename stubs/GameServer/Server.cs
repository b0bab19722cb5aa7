// Stand-in for the game's servers: the web server, the main game port and the chat port on 127.0.0.1,
// startable from the command line (Program) or in-process by tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandInServer
{
    /// <summary>A request handler: the session it came on, the whole plain message (head + body) and its length.</summary>
    public delegate void Handler(Session session, byte[] msg, int len);

    public struct Ports
    {
        public int Http, Main, Chat;
        public override string ToString() { return "http=" + Http + " main=" + Main + " chat=" + Chat; }
    }

    public struct NetRecord
    {
        public Channel Channel;
        public ushort Cmd;
        public override string ToString() { return Channel + ":" + Cmd; }
    }

    public class Server
    {
        public readonly World World;
        /// <summary>Command id → handler, per port. Handlers.RegisterAll fills them.</summary>
        public readonly Dictionary<ushort, Handler> MainHandlers = new Dictionary<ushort, Handler>();
        public readonly Dictionary<ushort, Handler> ChatHandlers = new Dictionary<ushort, Handler>();
        public readonly WebServer Web;

        private readonly object _lock = new object();   // handlers run one at a time against the world
        private readonly List<NetRecord> _received = new List<NetRecord>();
        private readonly List<NetRecord> _sent = new List<NetRecord>();
        private readonly List<Session> _sessions = new List<Session>();
        private TcpListener _main, _chat;
        private volatile bool _running;
        private Ports _requested, _ports;

        public Server(int httpPort = 0, int mainPort = 0, int chatPort = 0)
        {
            World = new World();
            World.ClientVersion = ReadClientVersion() ?? World.ClientVersion;
            _requested = new Ports { Http = httpPort, Main = mainPort, Chat = chatPort };
            Web = new WebServer(this);
            Handlers.RegisterAll(this);
        }

        public Ports Ports { get { return _ports; } }

        /// <summary>Opens the three ports (0 = a free one) and serves in the background.</summary>
        public Ports Start()
        {
            _running = true;
            _main = Listen(_requested.Main);
            _chat = Listen(_requested.Chat);
            _ports.Main = ((IPEndPoint)_main.LocalEndpoint).Port;
            _ports.Chat = ((IPEndPoint)_chat.LocalEndpoint).Port;
            _ports.Http = Web.Start(_requested.Http);
            StartAccepting(_main, Channel.Main);
            StartAccepting(_chat, Channel.Chat);
            return _ports;
        }

        public void Stop()
        {
            _running = false;
            try { _main.Stop(); } catch (Exception) { }
            try { _chat.Stop(); } catch (Exception) { }
            Web.Stop();
            lock (_sessions)
            {
                foreach (Session s in _sessions) s.Close();
                _sessions.Clear();
            }
        }

        private static TcpListener Listen(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            return listener;
        }

        private void StartAccepting(TcpListener listener, Channel channel)
        {
            var thread = new Thread(() =>
            {
                while (_running)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (Exception) { break; }
                    var session = new Session(this, channel, client);
                    lock (_sessions) _sessions.Add(session);
                    new Thread(() => { session.Run(); lock (_sessions) _sessions.Remove(session); }) { IsBackground = true, Name = "StandIn " + channel }.Start();
                }
            });
            thread.IsBackground = true;
            thread.Name = "StandIn accept " + channel;
            thread.Start();
        }

        /// <summary>Looks the command up in the port's table and runs its handler; an unknown id is logged to stderr.</summary>
        public void Dispatch(Session session, ushort cmd, byte[] msg, int len)
        {
            lock (_lock)
            {
                _received.Add(new NetRecord { Channel = session.Channel, Cmd = cmd });
                Monitor.PulseAll(_lock);
                Handler handler;
                var table = session.Channel == Channel.Main ? MainHandlers : ChatHandlers;
                if (!table.TryGetValue(cmd, out handler))
                {
                    Console.Error.WriteLine("stand-in server: no handler for " + session.Channel + " command " + cmd);
                    return;
                }
                try { handler(session, msg, len); }
                catch (Exception e) { Console.Error.WriteLine("stand-in server: handler of command " + cmd + " failed: " + e); }
            }
        }

        internal void RecordSent(Channel channel, ushort cmd)
        {
            lock (_sent) _sent.Add(new NetRecord { Channel = channel, Cmd = cmd });
        }

        /// <summary>The connected sessions of both ports (a session leaves when its client goes away).</summary>
        public List<Session> Sessions { get { lock (_sessions) return new List<Session>(_sessions); } }

        /// <summary>Every request received on the TCP ports, in order.</summary>
        public List<NetRecord> Received { get { lock (_lock) return new List<NetRecord>(_received); } }

        /// <summary>The command ids received on the TCP ports, in order.</summary>
        public List<ushort> ReceivedCommands
        {
            get { lock (_lock) return _received.ConvertAll(r => r.Cmd); }
        }

        /// <summary>Every message this server sent, in order.</summary>
        public List<NetRecord> Sent { get { lock (_sent) return new List<NetRecord>(_sent); } }

        /// <summary>The path and query of every HTTP request, in order.</summary>
        public List<string> HttpRequests { get { return Web.Requests; } }

        /// <summary>Waits until a request with this command id has arrived (true) or the time is up (false).</summary>
        public bool WaitForCommand(ushort cmd, TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            lock (_lock)
            {
                while (!_received.Exists(r => r.Cmd == cmd))
                {
                    TimeSpan left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) return false;
                    Monitor.Wait(_lock, left);
                }
                return true;
            }
        }

        /// <summary>Runs an action on the world under the lock the handlers use (for tests).</summary>
        public T WithWorld<T>(Func<World, T> action)
        {
            lock (_lock) return action(World);
        }

        /// <summary>The client's version as its Resources/ver file names it, when that file was copied beside this program.</summary>
        private static string ReadClientVersion()
        {
            foreach (string name in new[] { "ver.txt", "ver.bytes", "ver.json", "ver" })
            {
                string path = Path.Combine(AppContext.BaseDirectory, "Resources", name);
                if (!File.Exists(path)) continue;
                try
                {
                    using (var doc = System.Text.Json.JsonDocument.Parse(File.ReadAllText(path)))
                        return doc.RootElement.GetProperty("ver").GetString();
                }
                catch (Exception) { }
            }
            return null;
        }
    }
}
