// The game's online session (missing from the project, written anew): it holds the main and chat
// connections, drives the server list and the server login, hands a logged-in role on to InGameState,
// keeps the heartbeat, and takes the player back to the login screen on logout or a lost connection.
using System;
using System.Collections.Generic;
using System.Text;
using Assets.Core;
using Assets.Core.PAL;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.VIPModule;
using CProto;
using UnityEngine;

namespace Assets.GameLogic.GameModules.GameOnlineModule
{
    public delegate void RefreshPingResultHandler(ushort seq);

    public class GameOnlineManager : IDisposable
    {
        public enum OnlineState
        {
            Offline,
            Connecting,
            Online,
            Disconnected,
        }

        private const float PingInterval = 30f;
        private const float PingTimeOut = 95f;
        private const float LogoutWait = 3f;

        public static TcpInstance MainConnection { get; private set; }
        public static TcpInstance ChatConnection { get; private set; }

        public static GameOnlineManager Instance
        {
            get { return Module<GameOnlineManager>.Instance; }
        }

        public GameAccountManager AccountManager { get; private set; }
        public GameServerManager ServerManager { get; private set; }
        public OnlineState State { get; private set; }

        /// <summary>While the network test screen is open it sends the pings itself.</summary>
        public bool IsNetTest { get; set; }
        /// <summary>Number of the last ping made; the next ping gets the one after.</summary>
        public ushort HeartBeatSeq { get; set; }
        /// <summary>Number of the ping sent last.</summary>
        public ushort SendSeqIndex { get; private set; }
        public event RefreshPingResultHandler RefreshPingResultEvent;

        private readonly List<string> _npcNames = new List<string>();
        private GameAccount _loginAccount;
        private bool _recommendPending;
        private string _maleName;
        private string _femaleName;
        private int _job;
        private float _nextPing;
        private float _lastPong;
        private float _logoutTimer = -1f;

        private GameOnlineManager()
        {
            OpenConnections();
            AccountManager = new GameAccountManager();
            ServerManager = new GameServerManager();
            State = OnlineState.Offline;
            MainConnection.RegisterMsg(GameOnlineCmd.ALOGIN, OnAccountLogin);
            MainConnection.RegisterMsg(GameOnlineCmd.ALOGIN_FIN, OnLoginFinished);
            MainConnection.RegisterMsg(GameOnlineCmd.ALOGOUT, OnLogout);
            MainConnection.RegisterMsg(GameOnlineCmd.PING, OnPing);
            MainConnection.RegisterMsg(GameOnlineCmd.ERROR, OnError);
            MainConnection.RegisterDisconnect(OnConnectionLost);
            ChatConnection.RegisterMsg(GameOnlineCmd.CHATPING, OnChatPing);
            Debug.Log("Game online manager created.");
        }

        /// <summary>Main is encrypted (the key comes with the login reply), chat is plain. They outlive this module.</summary>
        private static void OpenConnections()
        {
            if (MainConnection && ChatConnection)
            {
                return;
            }
            if (NetworkManager.Instance == null)
            {
                GameObject go = new GameObject("NetworkManager");
                go.tag = "NotDestroy";
                UnityEngine.Object.DontDestroyOnLoad(go);
                go.AddComponent<NetworkManager>();
            }
            MainConnection = NetworkManager.Instance.CreateTcpInstance("Main", 1);
            ChatConnection = NetworkManager.Instance.CreateTcpInstance("Chat", 0);
        }

        public void Dispose()
        {
            if (MainConnection)
            {
                MainConnection.UnregisterMsg(GameOnlineCmd.ALOGIN, OnAccountLogin);
                MainConnection.UnregisterMsg(GameOnlineCmd.ALOGIN_FIN, OnLoginFinished);
                MainConnection.UnregisterMsg(GameOnlineCmd.ALOGOUT, OnLogout);
                MainConnection.UnregisterMsg(GameOnlineCmd.PING, OnPing);
                MainConnection.UnregisterMsg(GameOnlineCmd.ERROR, OnError);
                MainConnection.UnregisterDisconnect(OnConnectionLost);
            }
            if (ChatConnection)
            {
                ChatConnection.UnregisterMsg(GameOnlineCmd.CHATPING, OnChatPing);
            }
            CloseConnections();
            UIMsgCenter.Instance.ModalState.CancelInvoke();   // the waiting icon's delayed show reads this module's state
            Debug.Log("Game online manager destroyed.");
        }

        public void Update()
        {
            ServerManager.Update();
            GameServer server = ServerManager.CurrentServer;
            if (server != null)
            {
                server.Update();
                CheckServerLogin(server);
            }
            if (_loginAccount != null)
            {
                WaitAccountLogin(server);
            }
            if (_recommendPending && CreateRoleUI.Instance != null)
            {
                _recommendPending = false;
                CreateRoleUI.Instance.RecommendMaleName = _maleName;
                CreateRoleUI.Instance.RecommendFemaleName = _femaleName;
                CreateRoleUI.Instance.RecommendOcupation = _job;
            }
            if (_logoutTimer >= 0 && (_logoutTimer -= Time.deltaTime) < 0)
            {
                // No answer to the logout: the box's OK returns to login (states change only outside this update).
                _logoutTimer = -1f;
                NotifyLoginOut("login_disconnect", true);
            }
            if (State == OnlineState.Online && !IsNetTest)
            {
                HeartBeat();
            }
        }

        /// <summary>
        /// Start of the login screen: the account gets its ticket (the game's own account from the account
        /// service, a platform account from its SDK session), then the current server is connected.
        /// </summary>
        public void LoginServer()
        {
            GameAccount account = AccountManager.CurrentAccount;
            if (account == null || ServerManager.CurrentServer == null)
            {
                Debug.LogError("Login server without account or server.");
                return;
            }
            State = OnlineState.Connecting;
            Debug.Log("Login server " + ServerManager.CurrentServer.Name + " as " + account.AccountName);
            if (account.nType != GameAccount.Type.Normal)
            {
                PlatformAbstractLayer.Instance.LoginGameAccount(ref account);
            }
            else if (!string.IsNullOrEmpty(account.Password))
            {
                account.LoginAccount();
            }
            else
            {
                // A kept account without its password logs in with the ticket it has.
                ConnectServer(ServerManager.CurrentServer);
                return;
            }
            _loginAccount = account;
        }

        private void WaitAccountLogin(GameServer server)
        {
            GameAccount account = _loginAccount;
            if (account.State != GameAccount.NetState.Done)
            {
                account.Update();
                return;
            }
            _loginAccount = null;
            if (account.LastResult != GameAccount.NetResult.OK)
            {
                State = OnlineState.Offline;
                ShowLoginScreen();
                UIMsgCenter.Warning(Localization.GetString("login_error" + (int)account.LastResult));
                return;
            }
            if (server != null && State == OnlineState.Connecting)
            {
                ConnectServer(server);
            }
        }

        /// <summary>
        /// A closed socket cannot connect again: GameServer renews the main one, the chat one is renewed here
        /// (never from inside a message handler, where the receiver is still reading).
        /// </summary>
        private static void ConnectServer(GameServer server)
        {
            if (ChatConnection)
            {
                ChatConnection.ResetConnection();
            }
            server.LoginServer();
        }

        /// <summary>Shows the failures GameServer leaves in its NetState, once each.</summary>
        private void CheckServerLogin(GameServer server)
        {
            string message;
            switch (server.NetState)
            {
                case GameServer.ServerNetState.LoginError: message = Localization.GetString("login_connecterror"); break;
                case GameServer.ServerNetState.LoginServerFull: message = Localization.GetString("login_serverfull"); break;
                case GameServer.ServerNetState.LoginMsgErr: message = server.ErrMsg; break;
                default: return;
            }
            Debug.LogWarning("Server login failed: " + server.NetState + " " + message);
            server.NetState = GameServer.ServerNetState.Idle;
            State = OnlineState.Offline;
            CloseConnections();
            ShowLoginScreen();
            UIMsgCenter.MsgBox(message, UIMsgBox.ButtonType.OK, (UIMsgBox.OnMsgBoxResult)null);
        }

        private static void ShowLoginScreen()
        {
            if (LoginUI.Instance)
            {
                LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
            }
        }

        /// <summary>Keeps ALOGINSC's recommended names and job for the create role screen.</summary>
        private void OnAccountLogin(ref byte[] data, int msgLen)
        {
            CMD_ALOGINSC sc = new CMD_ALOGINSC();
            sc.Decode(ref data, 0, msgLen);
            if (sc.m_nResult != 0)
            {
                return;
            }
            State = OnlineState.Online;
            _lastPong = Time.realtimeSinceStartup;
            _nextPing = _lastPong + PingInterval;
            _maleName = sc.m_szMaleName == null ? string.Empty : Encoding.UTF8.GetString(sc.m_szMaleName);
            _femaleName = sc.m_szFemaleName == null ? string.Empty : Encoding.UTF8.GetString(sc.m_szFemaleName);
            _job = sc.m_bJob;
            _recommendPending = sc.m_bNew == 1;
        }

        /// <summary>The server has sent the role: keep the NPC names and enter the game.</summary>
        private void OnLoginFinished(ref byte[] data, int msgLen)
        {
            CMD_ALOGIN_FINSC sc = new CMD_ALOGIN_FINSC();
            sc.Decode(ref data, 0, msgLen);
            _npcNames.Clear();
            for (int i = 0; i < sc.m_NPCInfo_arraylen; i++)
            {
                NPCName npc = sc.m_NPCInfo[i];
                _npcNames.Add(npc.name == null ? string.Empty : Encoding.UTF8.GetString(npc.name, 0, Math.Min(npc.name_arraylen, npc.name.Length)));
            }
            State = OnlineState.Online;
            _recommendPending = false;
            GameAccount account = AccountManager.CurrentAccount;
            if (account != null)
            {
                account.New = false;
            }
            Debug.Log("Login finished, " + _npcNames.Count + " NPC names.");
            // The master is there (role info came first): the VIP levels are read against it.
            Module<VIPManager>.Instance.InitialInfoData();
            if (!StateManager.Instance.ContainState("InGameState"))
            {
                StateManager.Instance.PopToState("GameBaseState");
                StateManager.Instance.PushState("InGameState");
            }
        }

        /// <summary>The name the server gave the NPC at this index, or null.</summary>
        public string NPCName(int index)
        {
            return index >= 0 && index < _npcNames.Count ? _npcNames[index] : null;
        }

        public void SendPing()
        {
            if (!MainConnection)
            {
                return;
            }
            CMD_PINGCS cs = new CMD_PINGCS();
            cs.Cmd = GameOnlineCmd.PING;
            cs.m_nSeq = ++HeartBeatSeq;
            SendSeqIndex = cs.m_nSeq;
            MainConnection.SendMsg(cs);
        }

        private void OnPing(ref byte[] data, int msgLen)
        {
            CMD_PINGSC sc = new CMD_PINGSC();
            sc.Decode(ref data, 0, msgLen);
            _lastPong = Time.realtimeSinceStartup;
            if (RefreshPingResultEvent != null)
            {
                RefreshPingResultEvent(sc.m_nSeq);
            }
        }

        /// <summary>The chat port's answer to the heartbeat: its connection is alive, nothing more to do.</summary>
        private void OnChatPing(ref byte[] data, int msgLen)
        {
        }

        private void HeartBeat()
        {
            float now = Time.realtimeSinceStartup;
            if (now - _lastPong > PingTimeOut)
            {
                Debug.LogWarning("Heartbeat lost.");
                OnDisconnect();
                return;
            }
            if (now < _nextPing)
            {
                return;
            }
            _nextPing = now + PingInterval;
            SendPing();
            if (ChatConnection && ChatConnection.Connected())
            {
                CMD_CHATPINGCS chat = new CMD_CHATPINGCS();
                chat.Cmd = GameOnlineCmd.CHATPING;
                chat.m_nSeq = HeartBeatSeq;
                ChatConnection.SendMsg(chat);
            }
        }

        private void OnError(ref byte[] data, int msgLen)
        {
            CMD_ERRORSC sc = new CMD_ERRORSC();
            sc.Decode(ref data, 0, msgLen);
            string text = sc.m_szErrMsg == null ? string.Empty : Encoding.UTF8.GetString(sc.m_szErrMsg);
            Debug.LogWarning("Server error " + sc.m_nCode + ": " + text);
            if (text.Length > 0)
            {
                UIMsgCenter.Warning(text);
            }
        }

        /// <summary>Tells the server the role leaves; its answer (or the closed connection) returns to the login screen.</summary>
        public void LogoutServer()
        {
            if (State != OnlineState.Online || !MainConnection)
            {
                ReturnToLogin();
                return;
            }
            CMD_ALOGOUTCS cs = new CMD_ALOGOUTCS();
            cs.Cmd = GameOnlineCmd.ALOGOUT;
            Player master = Module<CharacterManager>.Instance == null ? null : Module<CharacterManager>.Instance.MasterPlayer();
            cs.m_RoleID = master != null ? master.GetRoleDBID() : 0;
            MainConnection.SendMsg(cs);
            _logoutTimer = LogoutWait;
            Debug.Log("Logout role " + cs.m_RoleID);
        }

        /// <summary>The server's answer to a logout, or its notice that the role was sent away.</summary>
        private void OnLogout(ref byte[] data, int msgLen)
        {
            CMD_ALOGOUTSC sc = new CMD_ALOGOUTSC();
            sc.Decode(ref data, 0, msgLen);
            Debug.Log("Logout, reason " + sc.m_bReason);
            if (_logoutTimer >= 0)
            {
                FinishLogout();
            }
            else
            {
                NotifyLoginOut("login_kickout", true);
            }
        }

        private void FinishLogout()
        {
            _logoutTimer = -1f;
            ReturnToLogin();
        }

        private void OnConnectionLost()
        {
            if (_logoutTimer >= 0)
            {
                FinishLogout();
            }
            else if (State == OnlineState.Online)
            {
                Debug.LogWarning("Main connection lost.");
                OnDisconnect();
            }
        }

        /// <summary>The connection is gone (dropped, or a reply never came): tell the player and go back to login.</summary>
        public void OnDisconnect()
        {
            if (State == OnlineState.Disconnected)
            {
                return;
            }
            NotifyLoginOut("login_disconnect", true);
        }

        /// <summary>Closes the session and shows the text of locKey; with returnToLogin, OK goes back to login.</summary>
        public void NotifyLoginOut(string locKey, bool returnToLogin)
        {
            Debug.Log("Login out: " + locKey);
            State = OnlineState.Disconnected;
            CloseConnections();
            if (UIMsgCenter.Instance)
            {
                UIMsgCenter.Instance.MessageBox.BoxHideType = UIMsgBox.HideType.Manual;
            }
            if (returnToLogin)
            {
                UIMsgCenter.MsgBox(Localization.GetString(locKey), UIMsgBox.ButtonType.OK, OnLoginOutConfirmed);
            }
            else
            {
                UIMsgCenter.MsgBox(Localization.GetString(locKey), UIMsgBox.ButtonType.OK, (UIMsgBox.OnMsgBoxResult)null);
            }
        }

        private void OnLoginOutConfirmed(UIMsgBox.Result result)
        {
            ReturnToLogin();
        }

        /// <summary>Drops the session and starts again from the preload (the login screen follows).</summary>
        public void ReturnToLogin()
        {
            Debug.Log("Return to login.");
            State = OnlineState.Offline;
            CloseConnections();
            _loginAccount = null;
            _recommendPending = false;
            StateManager.Instance.PopAllState();
            StateManager.Instance.PushState("PreloadState");
        }

        private static void CloseConnections()
        {
            if (MainConnection)
            {
                MainConnection.Disconnect();
            }
            if (ChatConnection)
            {
                ChatConnection.Disconnect();
            }
        }
    }
}
