/*
 * Pairs a store login adapter with a parser for member-info strings. BaiduSDK stores uid, username
 * and token from the login response, answers a pending login callback once, and makes the parsed
 * user the AccountManager's current account. GetGameAccount and LoginGameAccount then copy that
 * identity and token into GameAccount objects. Its switch-account prompt either returns to the
 * login view or reopens the SDK login. MelveRoMemberInfo is a separate holder that reads twelve
 * named fields from one string and prints them back.
 */
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

namespace Assets.Core.PAL
{
    /// <summary>
    /// Store adapter with the same login flow as AnzhiSDK, but its parsing goes through WelnoRio
    /// and its logout replaces the account.
    /// </summary>
    public class BaiduSDK : SDKInterface
    {
        protected SDKInitCallBack _initCallBack;
        /// <summary>
        /// Cleared after OnLoginRsp or after an immediate answer in LoginSDKAccount, so each stored
        /// callback runs at most once.
        /// </summary>
        protected SDKLoginBack _loginCallBack;
        /// <summary>
        /// Set by OnLoginRsp and cleared by OnLogout. It decides whether GetGameAccount fills an
        /// account or only marks it with nType -1.
        /// </summary>
        public bool LoginStatus;
        protected bool _bAlreadyInited = false;

        private string _uid;
        private string _nickName;
        private string _userName;
        private string _session;

        public string GetSDKName()
        {
            return "baidu";
        }

        /// <summary>
        /// Reports success to every caller at once; _bAlreadyInited only records that Init ran.
        /// </summary>
        public void Init(SDKInitCallBack initcallback)
        {
            _initCallBack = initcallback;

            if (!_bAlreadyInited)
            {
                _bAlreadyInited = true;
            }

            _initCallBack(true, string.Empty);
        }

        public void PreLoginUI(SDKPreLoginUICallBack callback)
        {
        }

        /// <summary>
        /// When logged in, writes the uid as AccountName and the username as DisplayName, with
        /// platform type BAIDU. When logged out it only sets nType to -1 and leaves other fields
        /// untouched.
        /// </summary>
        public void GetGameAccount(ref GameAccount account)
        {
            if (LoginStatus)
            {
                account.DisplayName = _userName;
                account.AccountName = _uid;
                account.Temp = false;
                account.nType = (int)PlatformConst.PlatformType.BAIDU;
                Debug.Log("BaiduSDK accName" + account.AccountName);
                account.RememberPW = true;
            }
            else
            {
                account.nType = -1;
            }
        }

        /// <summary>
        /// Hides all five panels, then shows the one for the state. AccountList shows no panel; it
        /// opens the switch-account prompt and requests the Login state.
        /// </summary>
        public void SetUIState(LoginUI.LoginUIState state)
        {
            Debug.Log("baidu SetUIState" + state.ToString());
            LoginUI.Instance.MainLogin.ShowUI(false);
            LoginUI.Instance.ServerList.ShowUI(false);
            LoginUI.Instance.AccountList.ShowUI(false);
            LoginUI.Instance.AccountLogin.ShowUI(false);
            LoginUI.Instance.LoginState.ShowUI(false);

            switch (state)
            {
                case LoginUI.LoginUIState.Login:
                    LoginUI.Instance.MainLogin.ShowUI(true);
                    break;
                case LoginUI.LoginUIState.ServerList:
                    LoginUI.Instance.ServerList.ShowUI(true);
                    break;
                case LoginUI.LoginUIState.AccountList:
                    ShowSwitchAccount();
                    LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
                    break;
                case LoginUI.LoginUIState.AccountLogin:
                    LoginUI.Instance.AccountLogin.ShowUI(true);
                    break;
                case LoginUI.LoginUIState.ShowState:
                    LoginUI.Instance.LoginState.ShowUI(true);
                    break;
                default:
                    break;
            }
        }

        public string GetUIN()
        {
            return _uid;
        }

        /// <summary>
        /// No nickname is kept; GetGameAccount uses the username for display. The token is read but
        /// not logged.
        /// </summary>
        private void SetMemberInfo(string infoStr)
        {
            _uid = WelnoRio.ParseUrlParaByKey(infoStr, "uid");
            _session = WelnoRio.ParseUrlParaByKey(infoStr, "token");
            _userName = WelnoRio.ParseUrlParaByKey(infoStr, "username");
            Debug.Log("SetMemberInfo uid " + _uid + " userName " + _userName);
        }

        /// <summary>
        /// Identity and LoginStatus are stored before the pending callback runs. The
        /// AccountManager's entry for the uid is then reused, or a new account is created, and it
        /// is refreshed through GetGameAccount before becoming current.
        /// </summary>
        public void OnLoginRsp(string loginRsp)
        {
            SetMemberInfo(loginRsp);

            LoginStatus = true;

            if (_loginCallBack != null)
            {
                if (LoginStatus)
                {
                    _loginCallBack(true, string.Empty);
                }
                else
                {
                    _loginCallBack(false, Localization.GetString("preload_retry"));
                }
            }

            if (GameOnlineManager.Instance != null)
            {
                string curAcount = string.Empty;
                curAcount = _uid;
                GameAccount oneAccount = GameOnlineManager.Instance.AccountManager.GetAccountByName(curAcount);
                if (oneAccount == null)
                {
                    oneAccount = new GameAccount();
                }

                GetGameAccount(ref oneAccount);
                GameOnlineManager.Instance.AccountManager.CurrentAccount = oneAccount;
            }
            //保证整场游戏只回调一次
            _loginCallBack = null;
        }

        /// <summary>
        /// Answers at once and drops the callback when already logged in. Otherwise it shows the
        /// login UI and leaves the callback for OnLoginRsp.
        /// </summary>
        public void LoginSDKAccount(SDKLoginBack loginCallBack)
        {
            _loginCallBack = loginCallBack;

            if (LoginStatus)
            {
                if (_loginCallBack != null)
                {
                    _loginCallBack(true, string.Empty);
                }
                _loginCallBack = null;
            }
            else
            {
                ShowSDKLogin();
            }
        }

        /// <summary>
        /// No server round trip: the account is marked Done and Success, and its ticket becomes the
        /// stored token, or null if no login response has been parsed.
        /// </summary>
        public void LoginGameAccount(ref GameAccount account)
        {
            account.State = GameAccount.NetState.Done;
            account.LastResult = GameAccount.NetResult.Success;
            account.Ticket = "1";
            account.Ticket = _session;
        }

        /// <summary>
        /// Without a LoginUI instance this only logs.
        /// </summary>
        public void ShowSDKLogin()
        {
            if (LoginUI.Instance != null)
            {
                Debug.Log("LoginUI.Instance not null");
                LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
            }
            else
            {
                Debug.Log("LoginUI.Instance null");
            }
        }

        /// <summary>
        /// A logged-out player goes straight to the login view. Otherwise a manually hidden YESNO
        /// box asks what to do and hands the answer to OnSwitchAcc.
        /// </summary>
        private void ShowSwitchAccount()
        {
            UIMsgCenter.Instance.MessageBox.BoxHideType = UIMsgBox.HideType.Manual;
            UIMsgBox.ButtonType type = UIMsgBox.ButtonType.YESNO;
            if (!LoginStatus)
            {
                ShowSDKLogin();
            }
            else
            {
                UIMsgCenter.Instance.MessageBox.Show(Localization.GetString("preload_account_default"), type, OnSwitchAcc, null, Localization.GetString("preload_switchacc"), Localization.GetString("preload_logout"));
            }
        }

        /// <summary>
        /// A NO result returns to the Login state, first telling a logged-out player they are not
        /// logged in. Any other result reopens the SDK login through ShowSDKLogin.
        /// </summary>
        private void OnSwitchAcc(UIMsgBox.Result result)
        {
            if (result.ResultID == UIMsgBox.ResultID.NO)
            {
                if (LoginStatus)
                {
                    LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
                }
                else
                {
                    UIMsgCenter.Notify(Localization.GetString("preload_unlogin"), false);
                    LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
                }

                return;
            }

            ShowSDKLogin();
        }

        /// <summary>
        /// LoginStatus is cleared first, so GetGameAccount only sets nType to -1 on the fresh
        /// account and every other field keeps its GameAccount default. The New flag is copied from
        /// the current account so it survives the swap. Without a GameOnlineManager the new account
        /// is discarded.
        /// </summary>
        public void OnLogout()
        {
            LoginStatus = false;

            GameAccount oneAccount = new GameAccount();
            GetGameAccount(ref oneAccount);

            if (GameOnlineManager.Instance != null)
            {
                oneAccount.New = GameOnlineManager.Instance.AccountManager.CurrentAccount.New;
                GameOnlineManager.Instance.AccountManager.CurrentAccount = oneAccount;
            }
        }
    }

    /// <summary>
    /// Holds twelve string fields from a member-info response. Each is filled by key at
    /// construction, and none is checked.
    /// </summary>
    public class MelveRoMemberInfo
    {
        public string userName;
        public string nickName;
        public string phoneNumber;
        public string token;
        public string memberId;
        public string code;
        public string msg;
        public string avatarUrl;
        public string level;
        public string gender;
        public string isBandNum;
        public string enterType;

        /// <summary>
        /// Each field is looked up under its own key as written, so this reads "userName" where
        /// BaiduSDK.SetMemberInfo reads "username".
        /// </summary>
        public MelveRoMemberInfo(string infoStr)
        {
            userName = WelnoRio.ParseUrlParaByKey(infoStr, "userName");
            nickName = WelnoRio.ParseUrlParaByKey(infoStr, "nickName");
            phoneNumber = WelnoRio.ParseUrlParaByKey(infoStr, "phoneNumber");
            token = WelnoRio.ParseUrlParaByKey(infoStr, "token");
            memberId = WelnoRio.ParseUrlParaByKey(infoStr, "memberId");
            code = WelnoRio.ParseUrlParaByKey(infoStr, "code");
            msg = WelnoRio.ParseUrlParaByKey(infoStr, "msg");
            avatarUrl = WelnoRio.ParseUrlParaByKey(infoStr, "avatarUrl");
            level = WelnoRio.ParseUrlParaByKey(infoStr, "level");
            gender = WelnoRio.ParseUrlParaByKey(infoStr, "gender");
            isBandNum = WelnoRio.ParseUrlParaByKey(infoStr, "isBandNum");
            enterType = WelnoRio.ParseUrlParaByKey(infoStr, "enterType");
        }

        /// <summary>
        /// Declared without override, so it hides object.ToString. Only calls through a
        /// MelveRoMemberInfo-typed reference run this text; calls through object, such as string
        /// concatenation with the instance, get the default type name.
        /// </summary>
        public string ToString()
        {
            return "userName: " + userName
                   + " nickName: " + nickName
                   + " phoneNumber: " + phoneNumber
                   + " token: " + token
                   + " memberId: " + memberId
                   + " code: " + code
                   + " msg: " + msg
                   + " avatarUrl: " + avatarUrl
                   + " level: " + level
                   + " gender: " + gender
                   + " isBandNum: " + isBandNum
                   + " enterType: " + enterType;
        }
    }
}
