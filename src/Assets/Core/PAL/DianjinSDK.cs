/*
 * Connects the login flow to an external account service whose login reply is a list of key@value
 * pairs joined by '&', read by this class's own ParseUrlParaByKey. LoginSDKAccount keeps the
 * callback and shows the login screen. OnLoginRsp later stores uid, token and username, sets
 * LoginStatus, completes the callback once and installs the matching GameAccount as current.
 * GetGameAccount copies the token into Ticket as well as the names. When logged in it does not set
 * nType.
 */
using System;
using System.Text;


namespace Assets.Core.PAL
{
    public class DianjinSDK : SDKInterface
    {
        protected SDKInitCallBack _initCallBack = null;
        /// <summary>
        /// OnLoginRsp fires this pending callback and then clears it. LoginSDKAccount clears it
        /// straight away when already logged in.
        /// </summary>
        protected SDKLoginBack _loginCallBack = null;

        /// <summary>
        /// Only OnLoginRsp sets this true and only OnLogout sets it false; it decides whether
        /// GetGameAccount fills the account.
        /// </summary>
        public bool LoginStatus = false;
        protected bool _bAlreadyInited = false;

        /// <summary>
        /// These come from the last login reply. _displayname is a copy of _username made in
        /// SetMemberInfo.
        /// </summary>
        private string _uid;
        private string _session;
        private string _displayname;

        private string _username;

        public DianjinSDK()
        {
        }

        public string GetSDKName()
        {
            return "dianjin";
        }

        /// <summary>
        /// Calls the callback with success synchronously on every call, whether or not Init ran
        /// before.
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
        /// The uid goes to AccountName, the username to DisplayName and the token to Ticket. nType
        /// is written only on the logged-out path, as -1, so a logged-in fill keeps the caller's
        /// existing nType.
        /// </summary>
        public void GetGameAccount(ref GameAccount account)
        {
            if (LoginStatus)
            {

                string strDisplayName = _uid;
                string strDisplayName1 = _displayname;
                string strDisplayName2 = _session;

                account.DisplayName = strDisplayName1;
                account.AccountName = strDisplayName;
                account.Ticket = strDisplayName2;

                account.Temp = false;

                UnityEngine.Debug.Log("DianjinSDK AccountName:" + account.AccountName);

                account.RememberPW = true;
            }
            else
            {
                account.nType = -1;
            }
        }

        public void SetUIState(LoginUI.LoginUIState state)
        {
            UnityEngine.Debug.Log("downjoy SetUIState" + state.ToString());

            // Hiding all five panels first leaves at most one visible, and none for a state
            // without a case.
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
                    // AccountList opens the switch-account prompt rather than the account list
                    // panel, then returns LoginUI to the Login state.
                    this.ShowSwitchAccount();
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

        //third party uin
        public string GetUIN()
        {

            return _uid;
        }

        /// <summary>
        /// Splits on '&amp;', then each piece on '@'. A piece counts only if it yields exactly two
        /// parts and its trimmed first part equals key (case-sensitive). Returns the trimmed value
        /// of the first match, or null if none matches. Example: "uid@42 &amp; token@ab" with key
        /// "token" gives "ab". "uid@4@2" is skipped because it has three parts. A null strParam
        /// throws when Split is called.
        /// </summary>
        public static string ParseUrlParaByKey(string strParam, string key)
        {
            string value = null;
            string[] paraArr = strParam.Split('&');
            foreach (string str in paraArr)
            {
                string[] tmp = str.Split('@');
               
               if (2 == tmp.Length && key == tmp[0].Trim())
                {
                   value = tmp[1].Trim();
                    break;
                }
            }

            return value;
        }

        private void SetMemberInfo(string infoStr)
        {
            // A key missing from the reply leaves its field null, so a later GetGameAccount copies
            // nulls.
            _uid = ParseUrlParaByKey(infoStr, "uid");
            _session = ParseUrlParaByKey(infoStr, "token");
            _username = ParseUrlParaByKey(infoStr, "username");

            _displayname = _username;

            UnityEngine.Debug.Log("SetMemberInfo uid " + _uid + " displayname " + _displayname);
        }


        /// <summary>
        /// Parsing comes before LoginStatus and the callback, so the callback's handler already
        /// sees the new uid, token and name.
        /// </summary>
        public void OnLoginRsp(string loginRsp)
        {

            this.SetMemberInfo(loginRsp);

            this.LoginStatus = true;
            if (_loginCallBack != null)
            {
                if (this.LoginStatus)
                {
                    _loginCallBack(true, string.Empty);
                }
                else
                {
                    _loginCallBack(false, Localization.GetString("preload_retry"));
                }
            }

            if (Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance != null)
            {
                string strDisplayName = string.Empty;
                strDisplayName = _uid;

                // The lookup uses the uid because that is what GetGameAccount stores in
                // AccountName. A new GameAccount is used when none matches.
                GameAccount account = Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance.AccountManager.GetAccountByName(strDisplayName);
                if (account == null)
                {
                    account = new GameAccount();
                }

                this.GetGameAccount(ref account);

                Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance.AccountManager.CurrentAccount = account;

            }

            // Cleared even when no callback was pending, so a reply can never reach an older
            // caller.
            _loginCallBack = null;
        }

        /// <summary>
        /// If already logged in, the callback succeeds immediately and is dropped. Otherwise it
        /// waits for OnLoginRsp while the login screen is shown.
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
                this.ShowSDKLogin();
            }
        }

        /// <summary>
        /// No network step: the account is marked done and successful, and Ticket is set to the
        /// stored token.
        /// </summary>
        public void LoginGameAccount(ref GameAccount account)
        {
            account.State = GameAccount.NetState.Done;
            account.LastResult = GameAccount.NetResult.Success;

            account.Ticket = _session;
        }

        public void ShowSDKLogin()
        {
            // When LoginUI has no instance, only a log line results.
            if (LoginUI.Instance != null)
            {
                UnityEngine.Debug.Log("LoginUI.Instance not null");
                LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
            }
            else
            {
                UnityEngine.Debug.Log("LoginUI.Instance null");
            }
        }

        private void ShowSwitchAccount()
        {
            UIMsgBox msgBox = UIMsgCenter.Instance.MessageBox;
            msgBox.BoxHideType = UIMsgBox.HideType.Manual;

            UIMsgBox.ButtonType btnType = UIMsgBox.ButtonType.YESNO;

            if (!LoginStatus)
            {
                this.ShowSDKLogin();
            }
            else
            {
                // Opens a yes/no box whose answer is delivered to OnSwitchAcc. When logged out,
                // the login screen is shown instead.
                UIMsgCenter.Instance.MessageBox.Show(
                    Localization.GetString("preload_account_default"),
                    btnType,
                    OnSwitchAcc,
                    null,
                    Localization.GetString("preload_switchacc"),
                    Localization.GetString("preload_logout"),
                    string.Empty);

            }

        }


        /// <summary>
        /// Only a NO result reaches Logout. LoginStatus and the current account change only through
        /// OnLogout.
        /// </summary>
        private void OnSwitchAcc(UIMsgBox.Result result)
        {
            if (result.ResultID == UIMsgBox.ResultID.NO)
            {
                //登出
                Logout();
            }
            else
            {
            }
        }

        public void Logout()
        {
        }

        /// <summary>
        /// LoginStatus is cleared first, so GetGameAccount leaves the new account with nType -1
        /// only. The old current account's New flag is kept, which requires CurrentAccount to be
        /// set whenever the manager instance exists.
        /// </summary>
        public void OnLogout()
        {
            this.LoginStatus = false;

            GameAccount account = new GameAccount();
            this.GetGameAccount(ref account);
            if (Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance != null)
            {

                account.New = Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance.AccountManager.CurrentAccount.New;

                Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance.AccountManager.CurrentAccount = account;

            }
        }

    }
}
