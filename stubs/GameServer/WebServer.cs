// Stand-in for the game's web servers (version config curver.php, bundle list serverver.json, server directory
// dir.json, bulletins, telemetry pages, the resource bundles): a small HTTP/1.1 server on 127.0.0.1 that answers by
// the path's last part, whatever host or folder the client's URL names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandInServer
{
    public class WebServer
    {
        /// <summary>Pages the client only posts to; each gets an empty 200.</summary>
        public static readonly HashSet<string> TelemetryPages = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "usrinfostart.php", "downloaderr.php", "loginProfiler.html", "usrinfo.php", "hehavior.html", "test.php",
        };

        private readonly Server _server;
        private readonly List<string> _requests = new List<string>();
        private TcpListener _listener;
        private volatile bool _running;
        private int _port;

        public WebServer(Server server) { _server = server; }

        public List<string> Requests { get { lock (_requests) return new List<string>(_requests); } }

        public int Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            _port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            _running = true;
            new Thread(() =>
            {
                while (_running)
                {
                    TcpClient client;
                    try { client = _listener.AcceptTcpClient(); }
                    catch (Exception) { break; }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true, Name = "StandIn http" }.Start();
            return _port;
        }

        public void Stop()
        {
            _running = false;
            try { _listener.Stop(); } catch (Exception) { }
        }

        private string Base { get { return "http://127.0.0.1:" + _port + "/"; } }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    string requestLine = ReadLine(stream);
                    if (string.IsNullOrEmpty(requestLine)) return;
                    int contentLength = 0;
                    string line;
                    while (!string.IsNullOrEmpty(line = ReadLine(stream)))
                    {
                        int colon = line.IndexOf(':');
                        if (colon > 0 && line.Substring(0, colon).Trim().Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                            int.TryParse(line.Substring(colon + 1).Trim(), out contentLength);
                    }
                    var body = new byte[contentLength];
                    for (int read = 0; read < contentLength;)
                    {
                        int n = stream.Read(body, read, contentLength - read);
                        if (n <= 0) break;
                        read += n;
                    }

                    string[] parts = requestLine.Split(' ');
                    string target = parts.Length > 1 ? parts[1] : "/";
                    if (target.StartsWith("http://") || target.StartsWith("https://"))   // absolute form
                        target = new Uri(target).PathAndQuery;
                    lock (_requests) _requests.Add(target);

                    int status;
                    string contentType;
                    string text = Answer(target, out status, out contentType);
                    byte[] payload = Encoding.UTF8.GetBytes(text);
                    string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\n" +
                                  "Content-Type: " + contentType + "\r\n" +
                                  "Content-Length: " + payload.Length + "\r\n" +
                                  "Connection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(payload, 0, payload.Length);
                }
                catch (IOException) { }
            }
        }

        private static string ReadLine(Stream stream)
        {
            var sb = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
                if (b != '\r') sb.Append((char)b);
            return b < 0 && sb.Length == 0 ? null : sb.ToString();
        }

        /// <summary>The body for a request target, chosen by the last part of its path.</summary>
        private string Answer(string target, out int status, out string contentType)
        {
            string path = target;
            int q = path.IndexOf('?');
            if (q >= 0) path = path.Substring(0, q);
            string page = path.Substring(path.LastIndexOf('/') + 1);
            status = 200;
            contentType = "application/json";
            switch (page.ToLowerInvariant())
            {
                case "curver.php": return CurVer();
                case "serverver.json": return ServerVer();
                case "dir.json": return Dir();
                case "bulletin.php": return Handlers.BulletinList(_server.World, Base);
                case "rest.php": return Handlers.AccountService(_server, target);   // the account service
            }
            if (_server.World.Bundles.Exists(b => b.Name == page))
            {
                contentType = "application/octet-stream";
                return string.Empty;   // a bundle's content is made in the editor: a blank placeholder
            }
            contentType = "text/plain";
            if (TelemetryPages.Contains(page)) return string.Empty;
            status = 404;
            Console.Error.WriteLine("stand-in server: no page for " + target);
            return string.Empty;
        }

        /// <summary>The version config UrlMgr.parseCurVerText reads: one version, the client's own, so no update is forced.</summary>
        private string CurVer()
        {
            string ver = _server.World.ClientVersion;
            return "{\"verlist\":[[\"" + ver + "\",0]]," +
                   "\"pkgurl\":\"" + Base + "pkg.apk\"," +
                   "\"serverstate\":\"1\"," +
                   "\"commonres\":\"0\"," +
                   "\"cdnurl\":\"" + Base + "\"," +
                   "\"bulletin\":{\"show\":0}," +
                   "\"actBulletin\":\"" + (_server.World.Bulletins.Count > 0 ? 1 : 0) + "\"," +
                   "\"dir\":\"" + Base + "dir.json\"," +
                   "\"bulletinUrl\":\"" + Base + "bulletin.php\"," +
                   "\"bulletinroot\":\"" + Base + "\"," +
                   "\"spybehavior\":\"0\"," +
                   "\"dyndata\":\"0\"," +
                   "\"selfinstall\":\"1\"," +
                   "\"pkgver\":\"" + ver + "\"}";
        }

        /// <summary>The bundle list NetVerList.LoadVerList reads: the client's version and the world's bundles
        /// ([name, id, ver, prior, depends]), all fetched at the beginning.</summary>
        private string ServerVer()
        {
            List<Bundle> bundles = _server.World.Bundles;
            return "{\"ver\":\"" + _server.World.ClientVersion + "\",\"force\":0,\"clrcache\":0," +
                   "\"bundles\":[" + string.Join(",", bundles.ConvertAll(b => "[\"" + b.Name + "\"," + b.Id + "," + b.Ver + ",0,[]]")) + "]," +
                   "\"atBegin\":[" + string.Join(",", bundles.ConvertAll(b => b.Id.ToString())) + "]," +
                   "\"later\":[],\"map\":[],\"prefabMap\":[],\"TreasureMap\":[],\"DungeonMon\":[]}";
        }

        /// <summary>The server directory GameServerManager.Update reads; ports are strings, stat a number.</summary>
        private string Dir()
        {
            World w = _server.World;
            Ports p = _server.Ports;
            return "{\"" + w.ServerId + "\":{\"ver\":\"" + w.ClientVersion + "\",\"name\":\"" + w.ServerName + "\"," +
                   "\"ip\":\"127.0.0.1\",\"port\":\"" + p.Main + "\",\"stat\":0,\"chat\":\"" + p.Chat + "\"," +
                   "\"buildmin\":\"0\",\"buildmax\":\"0\",\"test\":\"1\",\"hint\":\"\"}}";
        }
    }

    /// <summary>A resource bundle of the server's bundle list: its file name, id and version.</summary>
    public class Bundle
    {
        public string Name;
        public int Id, Ver;
    }

    public partial class World
    {
        /// <summary>The bundles serverver.json lists (src/Resources/ver.txt, the client's own list, has none).</summary>
        public readonly List<Bundle> Bundles = new List<Bundle> { new Bundle { Name = "update1.unity3d", Id = 1, Ver = 1 } };
    }
}
