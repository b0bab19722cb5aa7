/*
 * Drives one login attempt against a single game server. LoginServer points the main and chat
 * connections at this server's address and registers the connect callbacks. StartConnect then
 * opens both connections. Once the main connection succeeds, LoginAccount sends the account login
 * request, and OnAccountLogin decodes the reply into a NetState value, a session key and account
 * flags. Update must be called every frame so the shared 40-second timer can end a stalled connect
 * or login. CanLogin is a separate gate that checks maintenance, version and build range before
 * any login is attempted.
 */
using System;
using CProto;
using Assets.Core;
using Assets.Core.Network;
using Assets.Core.PAL;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

public class GameServer
{
    /// <summary>
    /// NetState moves through these values as follows: StartConnect sets Connecting, LoginAccount
    /// sets Logining, and OnAccountLogin sets Logined, LoginServerFull, LoginMsgErr or Idle.
    /// OnLoginError sets LoginError. Only Connecting and Logining make Update count the timeout
    /// down.
    /// </summary>
    public enum ServerNetState
    {
        Idle,	//正常连接
        Connecting,	//连接中
        Logining,	//登陆中
        LoginError,	//登陆错误
        Logined,	//登陆成功
        LoginServerFull, //服务器满
        LoginMsgErr,	//登陆失败	登陆提示protobuff里面解析出来的错误字符串
    }

    /// <summary>
    /// GameServerManager casts the numeric "stat" field of the server list straight to this enum,
    /// so member order is the mapping: 0 Running, 1 Busy, 2 Fullload, 3 Maintance. Only Maintance
    /// is tested here, in CanLogin.
    /// </summary>
    public enum ServerState
    {
        Running,
        Busy,
        Fullload,
        Maintance,
    }

    /// <summary>
    /// This id is both the request's Cmd and the key under which the reply handler is registered
    /// and unregistered.
    /// </summary>
    private const int MsgIdAccountLogin = 12002;
    private const int MsgIdDeviceInfoUDID = 19000;

    public int ID { get; set; }
    public string Name { get; set; }
    public string IP { get; set; }
    public int Port { get; set; }
    public int ChatPort { get; set; }
    /// <summary>
    /// A value of 1 marks a test server, for which OnAccountLogin disables TalkingData and reports
    /// the server name as "test".
    /// </summary>
    public int testServer { get; set; }
    /// <summary>
    /// BuildNoMin and BuildNoMax default to 0 when the list omits them. CanLogin checks the build
    /// range only when both are nonzero.
    /// </summary>
    public int BuildNoMin { get; set; }
    public int BuildNoMax { get; set; }
    /// <summary>
    /// CanLogin compares this against the local resource version, and any difference in either
    /// direction blocks login.
    /// </summary>
    public ElbeRex Version { get; set; }
    public ServerState State { get; set; }
    public ServerNetState NetState;
    public string ServerMaintainaceHint { get; set; }

    /// <summary>
    /// These are retry budgets, reset by every StartConnect: 3 for the main connection and 5 for
    /// chat.
    /// </summary>
    private int _reconnectTime;
    private int _chatReconnectTime;

    /// <summary>
    /// This is the number of seconds left for connecting plus logging in. LoginServer sets it once,
    /// so the reconnect attempts share it.
    /// </summary>
    private float _loginTimeOut;
    private int _regPhone;
    private int _bingAccount;
    private int _accoutState;
    private int _gmAccount;
    public int BingAccount
    {
        get
        {
            return _bingAccount;
        }
    }
    public int GMAccount
    {
        get
        {
            return _gmAccount;
        }
    }

    public string ErrMsg { get; set; }
    
    public GameServer()
    {
    }

    /// <summary>
    /// The connection is reset before the new address and callbacks are applied. The callbacks are
    /// registered before StartConnect so the results of the asynchronous connects reach
    /// OnConnectResponse and OnChatConnectResponse.
    /// </summary>
    public void LoginServer()
    {
        GameOnlineManager.MainConnection.ResetConnection();

        _loginTimeOut = 40.0f;
        GameOnlineManager.MainConnection.IP = IP;
        GameOnlineManager.MainConnection.Port = Port;
        
        GameOnlineManager.ChatConnection.IP = IP;
        GameOnlineManager.ChatConnection.Port = ChatPort;
        // This key pair only covers traffic before login succeeds. OnAccountLogin replaces it with
        // the key and IV from the server's reply.
        GameOnlineManager.MainConnection.SetCryptKey(
            new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 },
            new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
        GameOnlineManager.MainConnection.RegisterConnect(OnConnectResponse);
        GameOnlineManager.ChatConnection.RegisterConnect(OnChatConnectResponse);

        StartConnect();
    }

    /// <summary>
    /// Nothing happens here unless the owner calls it once per frame. Time.deltaTime is subtracted
    /// only while connecting or logging in.
    /// </summary>
    public void Update()
    {
        if(NetState == ServerNetState.Connecting || NetState == ServerNetState.Logining)
        {
            _loginTimeOut -= Time.deltaTime;
            if(_loginTimeOut < 0)
            {
                // On timeout the login-reply handler is removed so a late reply is ignored.
                // OnLoginError then sets LoginError, which leaves the states this countdown runs
                // in.
                GameOnlineManager.MainConnection.UnregisterMsg(MsgIdAccountLogin, OnAccountLogin);
                Debug.LogWarning(NetState == ServerNetState.Connecting ? "Connect time out." : "Login time out.");
                OnLoginError();
            }
        }
    }

    /// <summary>
    /// NetState is set to Logining before the account check. With no current account the method
    /// returns while still in Logining, so Update's timer later turns that into LoginError.
    /// </summary>
    private void LoginAccount()
    {
        NetState = ServerNetState.Logining;
        GameAccount account = GameOnlineManager.Instance.AccountManager.CurrentAccount;
        if(account == null)
        {
            Debug.LogError("Login account error.");
            return;
        }

        //save it to account when logined.
        account.RecentServer = ID;

        CMD_ALOGINCS cs = new CMD_ALOGINCS();
        string strUIN = PlatformAbstractLayer.Instance.GetUIN();
        string strUUID = WelnoRio.deviceUniqueIdentifier;
        cs.m_szAccountName = System.Text.Encoding.Default.GetBytes(account.AccountName);
        cs.m_szAccountName_arraylen = (byte)(account.AccountName.Length);
        // Account type is 1 for a temporary account and 0 otherwise. If nType is at or above
        // ACCOUNTTYPE_GOOGLE, nType itself is sent instead.
        cs.m_szAccountType = account.Temp ? (byte)1 : (byte)0;
		if(account.nType >= (int)AccountType.ACCOUNTTYPE_GOOGLE)
		{
			cs.m_szAccountType = (byte)account.nType;
		}

        cs.m_szUUID = System.Text.Encoding.Default.GetBytes(strUUID);
        cs.m_szUUID_arraylen = (byte)(strUUID.Length);
        cs.m_szTicket = System.Text.Encoding.Default.GetBytes(account.Ticket);
        Debug.Log("GameServer LoginAccount account.Ticket length " + account.Ticket.Length);
        cs.m_szTicket_arraylen = (byte)(account.Ticket.Length);
        cs.m_szAccountUin_arraylen = (byte)(strUIN.Length);
        cs.m_szAccountUin = System.Text.Encoding.Default.GetBytes(strUIN);

        string strVersion = ResourceMgr.Instance.GetCurrentResVersion.GetVersion();
        cs.m_szVerion = System.Text.Encoding.Default.GetBytes(strVersion);
        cs.m_szVerion_arraylen = (byte)(strVersion.Length);

        // Crypted marks the request for encryption with the key pair set in LoginServer.
        cs.Cmd = MsgIdAccountLogin;
        cs.Crypted = 1;
        // The reply handler is registered before sending, so a fast reply cannot arrive unhandled.
        GameOnlineManager.MainConnection.RegisterMsg(MsgIdAccountLogin, OnAccountLogin);
        GameOnlineManager.MainConnection.SendMsg(cs);
        Debug.Log("request account login.");

        WelnoRio.PostSystemInfo(account.AccountName);
    }
    private void Log(byte[] tokenKey)
    {
        string filename = Application.persistentDataPath + "//pplog.txt";
        System.IO.File.WriteAllBytes(filename, tokenKey);
    }
    
    /// <summary>
    /// The handler unregisters itself first. A failure therefore has to re-register it before
    /// retrying, or the next result would go unheard.
    /// </summary>
    private void OnConnectResponse(NetworkConnectResult result)
    {
        GameOnlineManager.MainConnection.UnregisterConnect(OnConnectResponse);
        if(result != NetworkConnectResult.Succeed)
        {
            Debug.LogError("Connect server error.");
            // Pre-decrement from 3: the first failure leaves 2 and retries, the second leaves 1
            // and retries, the third leaves 0 and calls OnLoginError. That gives three connect
            // attempts in total.
            if(--_reconnectTime <= 0)
            {
                OnLoginError();
            }
            else
            {
                Debug.Log("Reconnecting " + _reconnectTime);
                GameOnlineManager.MainConnection.RegisterConnect(OnConnectResponse);
                DoConnect();
            }
        }
        else
        {
            Debug.Log("Connect success!");
            LoginAccount();
        }
    }

    /// <summary>
    /// The chat connection retries the same way but gets five attempts. Running out only logs a
    /// message, and neither outcome affects NetState or the main login.
    /// </summary>
    private void OnChatConnectResponse(NetworkConnectResult result)
    {
        GameOnlineManager.ChatConnection.UnregisterConnect(OnChatConnectResponse);
        if (result != NetworkConnectResult.Succeed)
        {
            Debug.LogError("Connect chat server error.");
            if (--_chatReconnectTime <= 0)
            {
                Debug.Log("chat server reconnect error!");
            }
            else
            {
                Debug.Log("Reconnecting " + _chatReconnectTime);
                GameOnlineManager.ChatConnection.RegisterConnect(OnChatConnectResponse);
                DoChatConnect();
            }
        }
        else
        {
            Debug.Log("chat Connect success!");
        }
    }

    /// <summary>
    /// A connecting message is shown on the login UI for every attempt, including retries.
    /// </summary>
    private void DoConnect()
    {
        GameOnlineManager.MainConnection.AsyncConnect();
        ShowState(Localization.GetString("login_connecting"));
    }

    private void DoChatConnect()
    {
        GameOnlineManager.ChatConnection.AsyncConnect();
    }
    /// <summary>
    /// Both connections are closed, but the registered callbacks and NetState are left untouched.
    /// </summary>
    public void Disconnect()
    {
        GameOnlineManager.MainConnection.Disconnect();
        GameOnlineManager.ChatConnection.Disconnect();
    }

    /// <summary>
    /// The handler unregisters itself, so only one reply per LoginAccount call is processed. The
    /// result code picks the branch, and SendDeviceUDID runs after every branch, failures included.
    /// </summary>
    private void OnAccountLogin(ref byte[] data, int msgLen)
    {
        GameOnlineManager.MainConnection.UnregisterMsg(MsgIdAccountLogin, OnAccountLogin);

        CMD_ALOGINSC sc = new CMD_ALOGINSC();
        sc.Decode(ref data, 0, msgLen);

        if(sc.m_nResult == 0)
        {
            NetState = ServerNetState.Logined;
            // All later traffic on the main connection uses the session key and IV from the reply
            // in place of the pre-login pair.
            GameOnlineManager.MainConnection.SetCryptKey(sc.m_szKey, sc.m_szIV);
            Debug.Log("Account login success.");
            // These lines read account flag bits: bit 0 is the phone-registration flag, bit 3 is
            // _bingAccount and bit 5 is _gmAccount. For example, a flag of 0x29 (binary 101001)
            // gives 1 for all three.
            _regPhone = (int)(sc.m_stAccountInfo.m_dwAccountFlag & (1 << 0x00));
            PlayerPrefs.SetInt("setting_reg_phone", _regPhone);
            PlayerPrefs.Save();

            _bingAccount = (int)((sc.m_stAccountInfo.m_dwAccountFlag >> 0x03) & (1 << 0x00));
            _gmAccount = (int)((sc.m_stAccountInfo.m_dwAccountFlag >> 0x05) & (1 << 0x00));
            // The second byte of the info array is kept as the account state and saved to
            // PlayerPrefs beside the phone flag.
            _accoutState = sc.m_stAccountInfo.m_abInfoArray[1];
            PlayerPrefs.SetInt("setting_account_state", _accoutState);
            PlayerPrefs.Save();
            GameAccount account = GameOnlineManager.Instance.AccountManager.CurrentAccount;
            if (account != null)
            {
                // The server name reported to TalkingData falls back to the account's recent
                // server id as text when the manager has no current server.
                GameServer server = GameOnlineManager.Instance.ServerManager.CurrentServer;
                string serverName = account.RecentServer.ToString();
                if (server != null)
                {
                    serverName = server.Name;
                }
                
                // For test servers, tracking is switched off before Init is called, and the name
                // is overridden to "test".
                if (server != null && server.testServer == 1)
                {//TalkingData is not needed in testing server.
                    serverName = "test";
                    TalkingDataFacade.Inst.bEnabled = false;
                }
                TalkingDataFacade.Inst.Init(sc.m_dwGUID.ToString());
                UnityNSLogger.Log("talkingdata init" + sc.m_dwGUID.ToString());
                TalkingDataFacade.Inst.SetAccount(WelnoRio.deviceUniqueIdentifier, account.nType);
                TalkingDataFacade.Inst.SetServer(serverName);
            }
            
            // A new role sends the state stack back to LoginState before switching to
            // CreateRoleState.
            if(sc.m_bNew == 1)
            {
                Debug.Log("Account login success =SC_NEW_ROLE.");
                Assets.Core.StateManager.Instance.PopToState("LoginState");
                Assets.Core.StateManager.Instance.ChangeState("CreateRoleState");
            }
        }
        else if (sc.m_nResult == 10000)
        {//game version not compatiable
            // This result is handled like a connect failure: NetState becomes LoginError.
            OnLoginError();
        }
        else if (sc.m_nResult == 2000)
        {
            //server is full,show error message here.
            NetState = ServerNetState.LoginServerFull;
            // A full server gets its own state, LoginServerFull, and the connect callback is
            // removed.
            GameOnlineManager.MainConnection.UnregisterConnect(OnConnectResponse);
        }
        else if (sc.m_nResult ==  4)//NEED RELOGIN，two situations:1.ticket is error 2.has not receive server's session
        {
			UnityNSLogger.Log("login result == 4");
            // This branch acts only when the account's nType is nonzero. It resets NetState to
            // Idle, sets nType to -1, returns the UI to its login state and shows the token error
            // box.
            if (GameOnlineManager.Instance.AccountManager.CurrentAccount.nType != 0)
            {
			
                NetState = ServerNetState.Idle;
                GameOnlineManager.Instance.AccountManager.CurrentAccount.nType = -1;
                LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
                UIMsgCenter.MsgBox(Localization.GetString("preload_tokenerror"), UIMsgBox.ButtonType.OK, OnTokenError);
            }
            
        }
        else
        {
            // Any other code is treated as a server-supplied failure. The UTF-8 text from the
            // reply is stored in ErrMsg, and NetState becomes LoginMsgErr.
            ErrMsg = System.Text.Encoding.UTF8.GetString(sc.m_szLoginMsg);
            Debug.LogError("Account login error.");
            OnLoginMessageError();
        }


        SendDeviceUDID();
    }
    private void OnTokenError(UIMsgBox.Result result)
    {
        
    }
    /// <summary>
    /// The login UI is updated only if its instance exists, so this is a no-op when LoginUI is
    /// absent.
    /// </summary>
    private void ShowState(string msg)
    {
        if (LoginUI.Instance)
        {
            LoginUI.Instance.LoginState.ShowState(msg);
        }
    }

    /// <summary>
    /// Both connects start together. Only the main connection leads on to LoginAccount; the chat
    /// result is never waited for.
    /// </summary>
    private void StartConnect()
    {
        NetState = ServerNetState.Connecting;
        _reconnectTime = 3;
        _chatReconnectTime = 5;
        DoConnect();
        DoChatConnect();
    }

    /// <summary>
    /// LoginError ends the Update timeout. The connect callback is removed so a pending result does
    /// not trigger a retry.
    /// </summary>
    private void OnLoginError()
    {
        NetState = ServerNetState.LoginError;
        GameOnlineManager.MainConnection.UnregisterConnect(OnConnectResponse);
    }
    private void OnLoginMessageError()
    {
        NetState = ServerNetState.LoginMsgErr;
        GameOnlineManager.MainConnection.UnregisterConnect(OnConnectResponse);
    }

    /// <summary>
    /// The checks run in this order: maintenance, exact version match, then build range. The first
    /// one that fails returns false. With showReason false no message box is shown, which is how
    /// GetRecommend calls it.
    /// </summary>
    public bool CanLogin(bool showReason)
    {
        if (State == ServerState.Maintance)
        {//fixed bug:server datau error make client crash.
            if (showReason)
            {
                string hint = ServerMaintainaceHint;
                if (hint == null || hint == string.Empty)
                {
                    hint = Localization.GetString("login_serverstoped");
                }
                UIMsgCenter.MsgBox(hint, UIMsgBox.ButtonType.OK, OnClickServerDownHint);
            }
            return false;
        }

        // Any version mismatch blocks login. The direction only chooses the dialog: a server
        // version newer than the local one offers a two-button box, and otherwise a plain OK box
        // is shown.
        if (Version.CompareTo(ResourceMgr.Instance.GetCurrentResVersion) != 0)
        {
            if (showReason)
            {
                if (Version.CompareTo(ResourceMgr.Instance.GetCurrentResVersion) > 0)
                {
                    //it means the channel which server support is different from the local channel.
                    UIMsgCenter.MsgBox(Localization.GetString("login_badversion"),
                                                            UIMsgBox.ButtonType.YESNO, OnClickServerNotifyVersionNotCompatible, null,Localization.GetString("preload_continue"), Localization.GetString("preload_reinstall_download"));
                }
                else
                {
                    UIMsgCenter.MsgBox(Localization.GetString("login_badversion"),
                                       UIMsgBox.ButtonType.OK);
                }
            }

            return(false);
        }

        // For example, with BuildNoMin 100 and BuildNoMax 120, a local build of 125 compares
        // greater than 120 and is refused. If either bound is 0, the range check is skipped.
        if (BuildNoMax != 0 && BuildNoMin != 0)
        {
            if (ResourceMgr.Instance.GetCurrentResVersion.BuildVerCompareTo(BuildNoMax) > 0
                    || ResourceMgr.Instance.GetCurrentResVersion.BuildVerCompareTo(BuildNoMin) < 0)
            {
                if (showReason)
                {
                    UIMsgCenter.MsgBox(Localization.GetString("login_badversion"),
                                       UIMsgBox.ButtonType.OK);
                }
                return(false);
            }
        }

        return(true);
    }

    /// <summary>
    /// Only the NO result starts the install through OnClickInstall(0). Any other result just
    /// closes the box.
    /// </summary>
    private void OnClickServerNotifyVersionNotCompatible(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.NO)
        {
            ResourceMgr.Instance.OnClickInstall(0);
        }
    }
    /// <summary>
    /// This runs for any result. The whole state stack is dropped and PreloadState is pushed.
    /// </summary>
    private void OnClickServerDownHint(UIMsgBox.Result result)
    {
        //handle button "ensure".
        StateManager.Instance.PopAllState();
        StateManager.Instance.PushState("PreloadState");
    }

    /// <summary>
    /// Four device identifiers are filled in the same way. Each one is fetched into a fresh DInfo
    /// and converted to bytes, with its length stored as a short.
    /// </summary>
    private void SendDeviceUDID()
    {
        CMD_GETDEVICEINFO_UDIDCS cs = new CMD_GETDEVICEINFO_UDIDCS();

        {//MAC
            DInfo stDevInfor = new DInfo();
            GetDeviceInfo.GetiOSMACOrIDFA(ref stDevInfor);
            if (!string.IsNullOrEmpty(stDevInfor.stringValue))
            {
                cs.m_szMACOrIDFA = WelnoRio.ConvertToBytes(stDevInfor.stringValue);
                cs.m_szMACOrIDFA_arraylen = ((short)cs.m_szMACOrIDFA.Length);
            }
            else
            {
                // An empty or missing identifier becomes a zero-length array with length 0, so
                // every field is set before sending.
                cs.m_szMACOrIDFA = new byte[0];
                cs.m_szMACOrIDFA_arraylen = 0;
            }
        }

        {//IDFA
            DInfo stDevInfor = new DInfo();
            GetDeviceInfo.GetiOSIDFA(ref stDevInfor);
            if (!string.IsNullOrEmpty(stDevInfor.stringValue))
            {
                cs.m_szIDFA = WelnoRio.ConvertToBytes(stDevInfor.stringValue);
                cs.m_szIDFA_arraylen = ((short)cs.m_szIDFA.Length);
            }
            else
            {
                cs.m_szIDFA = new byte[0];
                cs.m_szIDFA_arraylen = 0;
            }
        }


        {//IDFV
            DInfo stDevInfor = new DInfo();
            GetDeviceInfo.GetiOSIDFV(ref stDevInfor);
            if (!string.IsNullOrEmpty(stDevInfor.stringValue))
            {
                cs.m_szIDFV = WelnoRio.ConvertToBytes(stDevInfor.stringValue);
                cs.m_szIDFV_arraylen = ((short)cs.m_szIDFV.Length);
            }
            else
            {
                cs.m_szIDFV = new byte[0];
                cs.m_szIDFV_arraylen = 0;
            }
        }

        {//UDID IOS唯一
            DInfo stDevInfor = new DInfo();
            GetDeviceInfo.GetiOSOpenUDID(ref stDevInfor);
            if (!string.IsNullOrEmpty(stDevInfor.stringValue))
            {
                cs.m_szOpenUDID = WelnoRio.ConvertToBytes(stDevInfor.stringValue);
                cs.m_szOpenUDID_arraylen = ((short)cs.m_szOpenUDID.Length);
            }
            else
            {
                cs.m_szOpenUDID = new byte[0];
                cs.m_szOpenUDID_arraylen = 0;
            }
        }


        cs.Cmd = MsgIdDeviceInfoUDID;
        GameOnlineManager.MainConnection.SendMsg(cs);
    }
}
