// Stand-in for the game's servers: the command line. Prints "http=<port> main=<port> chat=<port>" and serves
// until standard input closes or Ctrl-C.
using System;
using System.Threading;

namespace StandInServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int http = 0, main = 0, chat = 0;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                int value;
                if (!int.TryParse(args[i + 1], out value)) return Usage();
                switch (args[i])
                {
                    case "--http-port": http = value; break;
                    case "--port": main = value; break;
                    case "--chat-port": chat = value; break;
                    default: return Usage();
                }
            }
            if (args.Length % 2 != 0) return Usage();

            var server = new Server(http, main, chat);
            Ports ports = server.Start();
            Console.Out.WriteLine(ports.ToString());
            Console.Out.Flush();

            var done = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; done.Set(); };
            new Thread(() =>
            {
                try { while (Console.In.ReadLine() != null) { } } catch (Exception) { }
                done.Set();
            }) { IsBackground = true }.Start();
            done.Wait();
            server.Stop();
            return 0;
        }

        private static int Usage()
        {
            Console.Error.WriteLine("usage: GameServer [--http-port N] [--port N] [--chat-port N]   (0 or absent = a free port)");
            return 2;
        }
    }
}
