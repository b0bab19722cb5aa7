/*
 * Connects the login flow to an external account service whose result arrives later as a text
 * reply passed to OnLoginRsp. While LoginStatus is false, LoginSDKAccount keeps the caller's
 * callback and only switches the shared LoginUI to its Login screen. OnLoginRsp then parses uid,
 * token and username into private fields, sets LoginStatus, fires the callback once and clears it.
 * GetGameAccount and LoginGameAccount copy those fields into GameAccount objects. OnLogout clears
 * LoginStatus and installs a fresh account in GameOnlineManager's AccountManager.
 */
using System.Text;


namespace Assets.Core.PAL
{
    public class CWSDK : SDKInterface
    {
        protected SDKInitCallBack _initCallBack = null;
        /// <summary>
        /// Holds the login callback until OnLoginRsp arrives. LoginSDKAccount sets it and it is
        /// reset to null once invoked, so each stored callback fires at most once.
        /// </summary>
        protected SDKLoginBack _loginCallBack = null;

        /// <summary>
        /// Only OnLoginRsp sets this true and only OnLogout sets it false. GetGameAccount,
        /// LoginSDKAccount and the switch-account prompt all branch on it.
        /// </summary>
        public bool LoginStatus = false;
        protected bool _bAlreadyInited = false;

        /// <summary>
        /// SetMemberInfo fills these from the last login reply; they are null until the first
        /// OnLoginRsp. The uid serves as both the account name and the UIN.
        /// </summary>
        private string _uid;
        private string _nickName;
        private string _userName;
        private string _session;

        public CWSDK()
        {
        }

        public string GetSDKName()
        {
            return "cw";
        }

        /// <summary>
        /// Reports success to the callback synchronously on every call. _bAlreadyInited only
        /// records that Init has run at least once.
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
        /// When logged in, the uid becomes AccountName and the username becomes DisplayName, with
        /// type code 24. When logged out, only nType is set, to -1, and every other field keeps
        /// what the caller's object already held.
        /// </summary>
        public void GetGameAccount(ref GameAccount account)
        {
            if (LoginStatus)
            {


                account.DisplayName = _userName;
                account.AccountName = _uid;

                account.Temp = false;

                account.nType = 24;

                UnityEngine.Debug.Log("CWSDK accName" + account.AccountName);

                account.RememberPW = true;
            }
            else
            {
                account.nType = -1;
            }
        }

        public void SetUIState(LoginUI.LoginUIState state)
        {
            UnityEngine.Debug.Log("cw SetUIState" + state.ToString());

            // All five panels are hidden first, so after the switch at most one is visible. A
            // state with no case leaves every panel hidden.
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
                    // AccountList does not show the account list panel. It opens the
                    // switch-account prompt and then asks LoginUI to go to the Login state.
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
            // The token becomes the session that LoginGameAccount hands out as the ticket.
            _session = Assets.Core.Helper.WelnoRio.ParseUrlParaByKey(infoStr, "token");
            _userName = Assets.Core.Helper.WelnoRio.ParseUrlParaByKey(infoStr, "username");

            UnityEngine.Debug.Log("SetMemberInfo uid " + _uid + " userName " + _userName);

        }


        /// <summary>
        /// The reply is parsed before LoginStatus is set and the callback runs, so code reacting to
        /// the callback already sees the new uid and username.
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

                // The stored account is looked up by uid because GetGameAccount writes the uid
                // into AccountName. With no match, a new GameAccount is filled instead, and either
                // one becomes CurrentAccount. This whole step is skipped when the manager has no
                // instance.
                GameAccount account = Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance.AccountManager.GetAccountByName(strDisplayName);
                if (account == null)
                {
                    account = new GameAccount();
                }

                this.GetGameAccount(ref account);

                Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance.AccountManager.CurrentAccount = account;

            }

            // Cleared even when nothing was pending, so a later reply never calls an earlier
            // caller's callback.
            _loginCallBack = null;
        }

        /// <summary>
        /// If already logged in, the callback succeeds at once and is dropped. Otherwise it is kept
        /// for OnLoginRsp and only the login screen is shown.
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
        /// No network request is made. The account is marked done and successful, and the ticket it
        /// keeps is the session token from the last login reply.
        /// </summary>
        public void LoginGameAccount(ref GameAccount account)
        {
            account.State = GameAccount.NetState.Done;
            account.LastResult = GameAccount.NetResult.Success;
            account.Ticket = "1";

            account.Ticket = _session;
        }

        /// <summary>
        /// With no LoginUI instance, only a log line is written and nothing is shown.
        /// </summary>
        public void ShowSDKLogin()
        {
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
                UIMsgCenter.Instance.MessageBox.Show(
                    Localization.GetString("preload_account_default"),
                    btnType,
                    OnSwitchAcc,
                    null,
                    Localization.GetString("preload_switchacc"),
                    Localization.GetString("cancle"),
                    string.Empty);
            }

        }


        /// <summary>
        /// NO only returns to the main login screen and does not log out. Any other result logs out
        /// and re-shows the login.
        /// </summary>
        private void OnSwitchAcc(UIMsgBox.Result result)
        {
            if (result.ResultID == UIMsgBox.ResultID.NO)
            {
                LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
            }
            else
            {
                // Logging out first means a later LoginSDKAccount waits for a new OnLoginRsp
                // instead of succeeding at once.
                this.OnLogout();
                this.ShowSDKLogin();
            }
        }

        /// <summary>
        /// LoginStatus is cleared before GetGameAccount runs, so the fresh account only receives
        /// nType -1. The previous current account's New value is carried over, which needs
        /// CurrentAccount to be set whenever the manager instance exists.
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
