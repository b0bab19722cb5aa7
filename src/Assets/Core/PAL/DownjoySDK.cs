/*
 * Connects the login flow to an external account service whose login reply arrives as text in
 * OnLoginRsp and is parsed with WelnoRio.ParseUrlParaByKey. LoginSDKAccount either completes at
 * once when LoginStatus is already true, or keeps the callback and shows the login screen.
 * OnLoginRsp stores uid, token, nickname and username, sets LoginStatus, fires and clears the
 * callback, then installs the matching GameAccount as current. OnLogout reverses LoginStatus and
 * replaces the current account with a fresh one.
 */
using System.Text;


namespace Assets.Core.PAL
{
    public class DownjoySDK : SDKInterface
    {
        protected SDKInitCallBack _initCallBack = null;
        /// <summary>
        /// LoginSDKAccount sets this and OnLoginRsp invokes it. It is reset to null after use so no
        /// callback fires twice.
        /// </summary>
        protected SDKLoginBack _loginCallBack = null;

        /// <summary>
        /// Set true by OnLoginRsp and false by OnLogout; it controls whether GetGameAccount copies
        /// the stored user fields.
        /// </summary>
        public bool LoginStatus = false;
        protected bool _bAlreadyInited = false;

        /// <summary>
        /// All four are filled by SetMemberInfo from the last login reply and stay null before the
        /// first reply.
        /// </summary>
        private string _uid;
        private string _nickName;
        private string _userName;
        private string _session;

        public DownjoySDK()
        {
        }

        public string GetSDKName()
        {
            return "downjoy";
        }

        /// <summary>
        /// Success is reported synchronously on every call; the flag only notes that Init ran.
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
        /// When logged in, the uid goes to AccountName and the nickname to DisplayName, with type
        /// code 9. When logged out, only nType changes, to -1.
        /// </summary>
        public void GetGameAccount(ref GameAccount account)
        {
            if (LoginStatus)
            {

                string strDisplayName = _uid;
                string strNickname = _nickName;
                account.DisplayName = strNickname;
                account.AccountName = strDisplayName;

                account.Temp = false;

                account.nType = 9;

                UnityEngine.Debug.Log("DownjoySDK accName" + account.AccountName + " nickName "+ strNickname);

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

            // All panels are hidden first, so at most one ends up visible and an unlisted state
            // shows none.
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
                    // For AccountList, the switch-account prompt is opened and LoginUI is put back
                    // into the Login state instead of showing the account list panel.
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

        private void SetMemberInfo(string infoStr)
        {
            _uid = Assets.Core.Helper.WelnoRio.ParseUrlParaByKey(infoStr, "uid");
            // The token is kept as the session that LoginGameAccount later places in the account's
            // Ticket.
            _session = Assets.Core.Helper.WelnoRio.ParseUrlParaByKey(infoStr, "token");
            _nickName = Assets.Core.Helper.WelnoRio.ParseUrlParaByKey(infoStr, "nickname");
            _userName = Assets.Core.Helper.WelnoRio.ParseUrlParaByKey(infoStr, "username");

            UnityEngine.Debug.Log("SetMemberInfo uid " + _uid + " nickName "+_nickName + " userName " + _userName);
        }


        /// <summary>
        /// The order matters: parse, then set LoginStatus, then call back, so the callback's
        /// handler and GetGameAccount see the new fields.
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

                // Looked up by uid, matching the AccountName that GetGameAccount writes. If
                // nothing matches, a new account is filled and becomes CurrentAccount.
                GameAccount account = Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance.AccountManager.GetAccountByName(strDisplayName);
                if (account == null)
                {
                    account = new GameAccount();
                }

                this.GetGameAccount(ref account);

                Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance.AccountManager.CurrentAccount = account;
                
            }

            // Cleared unconditionally, so only the callback registered before this reply is ever
            // called.
            _loginCallBack = null;
        }

        /// <summary>
        /// When already logged in, the callback succeeds at once and is dropped. Otherwise it is
        /// kept for OnLoginRsp and the login screen is shown.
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
		/// Completes without any request: State Done, result Success, and the ticket ends as the
		/// stored session token.
		/// </summary>
		public void LoginGameAccount(ref GameAccount account)
		{
            account.State = GameAccount.NetState.Done;
            account.LastResult = GameAccount.NetResult.Success;
            account.Ticket = "1";

            account.Ticket = _session;
        }

        public void ShowSDKLogin()
        {
            // Without a LoginUI instance, only a log line is written.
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

                // A yes/no box with manual hiding, answered through OnSwitchAcc. When logged out,
                // the login screen replaces it.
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
        /// NO calls Logout. Any other answer shows the login screen again through ShowSDKLogin
        /// while LoginStatus stays true.
        /// </summary>
        private void OnSwitchAcc(UIMsgBox.Result result)
        {
            if (result.ResultID == UIMsgBox.ResultID.NO)
            {
                Logout();

            }
            else
            {
                this.ShowSDKLogin();
            }
        }

        public void Logout()
        {
        }

        /// <summary>
        /// LoginStatus goes false before GetGameAccount, so the new account only gets nType -1. The
        /// previous current account's New value is copied, which needs CurrentAccount to be set
        /// whenever the manager instance exists.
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
