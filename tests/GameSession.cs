using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using StandInServer;
using Xunit;

// Every test boots the game in its own Player process (the engine's state is per process).
[assembly: CollectionBehavior(MaxParallelThreads = 2)]

namespace Tests
{
    /// <summary>
    /// The game as a player runs it: the stand-in server in-process on free loopback ports, and the
    /// Player started against it, driven with its typed commands.
    /// </summary>
    public sealed class GameSession : IDisposable
    {
        public readonly Server Server;
        readonly Process _player;
        readonly string _dataDir;
        readonly bool _newDevice, _ownServer;
        readonly List<string> _out = new List<string>();
        readonly StringBuilder _log = new StringBuilder();
        int _read;

        /// <summary>The Player on a new device, or on the device whose settings folder is given (kept afterwards); against its
        /// own server, or another session's (a second player in the same world).</summary>
        public GameSession(string device = null, Server server = null)
        {
            Server = server ?? new Server();
            _ownServer = server == null;
            _newDevice = device == null;
            _dataDir = device ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
            var ports = _ownServer ? Server.Start() : Server.Ports;
            Directory.CreateDirectory(_dataDir);
            var psi = new ProcessStartInfo("dotnet", "exec \"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\"")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
                UseShellExecute = false, WorkingDirectory = AppContext.BaseDirectory,
            };
            psi.Environment["GAME_SERVER"] = "127.0.0.1:" + ports.Http;
            psi.Environment["GAME_DATA_DIR"] = _dataDir;
            _player = Process.Start(psi);
            _player.OutputDataReceived += (s, e) => { if (e.Data != null) lock (_out) { _out.Add(e.Data); Monitor.PulseAll(_out); } };
            _player.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (_log) _log.AppendLine(e.Data); };
            _player.BeginOutputReadLine();
            _player.BeginErrorReadLine();
        }

        /// <summary>What the game logged so far (Debug.Log goes to the Player's standard error).</summary>
        public string Log { get { lock (_log) return _log.ToString(); } }

        /// <summary>Runs one typed command and returns what it printed.</summary>
        public string Run(string command, int timeoutSeconds = 60)
        {
            _player.StandardInput.WriteLine(command);
            _player.StandardInput.WriteLine("wait 0");
            var sb = new StringBuilder();
            var end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            bool started = false;
            lock (_out)
            {
                while (true)
                {
                    while (_read < _out.Count)
                    {
                        string line = _out[_read++];
                        if (!started) { started = line == "> " + command; continue; }
                        if (line == "> wait 0") return sb.ToString();
                        sb.AppendLine(line);
                    }
                    if (_player.HasExited) throw new Exception("the Player stopped:\n" + sb + Log);
                    if (DateTime.UtcNow > end) throw new TimeoutException(command + "\n" + sb + Log);
                    Monitor.Wait(_out, 200);
                }
            }
        }

        /// <summary>Lets the game run until `show path` prints text containing what, or fails after the timeout.</summary>
        public string WaitFor(string path, string what, int timeoutSeconds = 45)
        {
            var end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            string shown;
            while (!(shown = Run("show " + path)).Contains(what))
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("no \"" + what + "\" under " + path + ":\n" + shown + "\n--- log ---\n" + Log);
                Run("wait 0.5");
            }
            return shown;
        }

        /// <summary>At the login screen: signs in with an account the server holds (password secret1) and starts the game.</summary>
        public void SignIn(string account)
        {
            const string Main = "GUI/LoginUI/MainLogin", Form = "GUI/LoginUI/AccountLogin";
            WaitFor(Main, "Tap here to sign in");
            Run("click " + Main + "/StartButton");
            WaitFor(Form, "E-mail");
            Run("type " + Form + "/NameInput " + account);
            Run("type " + Form + "/PasswordInput secret1");
            Run("click " + Form + "/ButtonLabel");
            WaitFor(Main, "Welcome, " + account);
            Run("click " + Main + "/StartButton");
        }

        /// <summary>A new role's first battle, as its player plays it: the cut-scene skipped, the win page's OK once the fight
        /// has ended (not the pages a just-opened fight screen shows for a frame).</summary>
        public void PlayFirstBattle()
        {
            WaitFor("GUI/CG", "Skip");
            Run("click GUI/CG/CGScene/skipBtn");
            WaitForLog("Battle result shown.");
            WaitFor("GUI/MainUI/FightUI/BattleResult/WinContent", "btn_OK");
            Run("click GUI/MainUI/FightUI/BattleResult/WinContent/btn_OK");
        }

        /// <summary>Opens the chat and says a line there (a GM command: `/GM 12 4003 2`).</summary>
        public void ChatLine(string line)
        {
            Run("click GUI/MainUI/ChatTable");
            Run("type GUI/MainUI/ChatUI/input " + line);
            Run("click GUI/MainUI/ChatUI/Send");
        }

        /// <summary>Clicks path and lets the game run until its log holds the text once more than before, at most 30 s.</summary>
        public void ClickUntilLog(string path, string text)
        {
            int seen = Log.Split(text).Length;
            Run("click " + path);
            for (var end = DateTime.UtcNow.AddSeconds(30); Log.Split(text).Length == seen && DateTime.UtcNow < end; ) Run("wait 0.2");
        }

        /// <summary>Swipes from one node to another, again each second until the log holds the text once more: the party
        /// takes a swipe only once it has stood on its node a moment, and it logs "Current Node: N" as it sets off.</summary>
        public void DragUntilLog(string from, string to, string text)
        {
            int seen = Log.Split(text).Length;
            for (int i = 0; i < 15 && Log.Split(text).Length == seen; i++) { Run("drag " + from + " " + to); Run("wait 1"); }
        }

        /// <summary>Lets the game run until its log holds the text (e.g. "In main city state entered."), at most the timeout.</summary>
        public void WaitForLog(string text, int timeoutSeconds = 30)
        {
            for (var end = DateTime.UtcNow.AddSeconds(timeoutSeconds); !Log.Contains(text) && DateTime.UtcNow < end; ) Run("wait 0.2");
        }

        public void Dispose()
        {
            try { _player.StandardInput.WriteLine("quit"); _player.StandardInput.Close(); } catch { }
            if (!_player.WaitForExit(5000)) _player.Kill(true);
            else _player.WaitForExit();   // its log read to the end
            if (_ownServer) Server.Stop();
            if (_newDevice) try { Directory.Delete(_dataDir, true); } catch { }
        }
    }
}
