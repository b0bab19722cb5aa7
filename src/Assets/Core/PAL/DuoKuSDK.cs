/*
 * Adapts a login SDK to the game's SDKInterface and keeps the signed-in user's uid, user name and
 * session in private fields. The calls run in order. Init reports success at once. LoginSDKAccount
 * parks the caller's callback and shows the login UI. OnLoginRsp later receives the SDK's response
 * string, parses it, answers the parked callback and installs a matching GameAccount as the
 * current account. LoginGameAccount then passes the stored session on as the account's ticket, and
 * OnLogout clears the login flag and swaps in an account that has no user data.
 */
using System;
using System.Text;
using Assets;
using Assets.Core;
using Assets.Core.Helper;
using Assets.Core.Network;
using Assets.Core.PAL;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

namespace Assets.Core.PAL
{
    public class DuoKuSDK : SDKInterface
    {
        protected SDKInitCallBack _initCallBack = null;
        /// <summary>
        /// Parked here by LoginSDKAccount until OnLoginRsp answers it. It is cleared after each
        /// answer, so one response never fires it twice.
        /// </summary>
        protected SDKLoginBack _loginCallBack = null;
        /// <summary>
        /// Set by OnLoginRsp and cleared by OnLogout. GetGameAccount fills the account's name
        /// fields only while this is true.
        /// </summary>
        public bool LoginStatus = false;
        protected bool _bAlreadyInited = false;

        /// <summary>
        /// Filled only by SetMemberInfo, so these stay null until the first login response arrives
        /// and GetUIN returns null before then.
        /// </summary>
        private string _uid = null;
        private string _userName = null;
        private string _session = null;

        public DuoKuSDK()
        {


        }

        public string GetSDKName()
        {
            return "duoku";
        }

        public void Init(SDKInitCallBack initcallback)
        {
            _initCallBack = initcallback;

            if (!_bAlreadyInited)
            {
                _bAlreadyInited = true;
            }

            // Success is reported on every call, not only the first one.
            _initCallBack(true, string.Empty);
        }

        public void PreLoginUI(SDKPreLoginUICallBack callback)
        {

        }

        /// <summary>
        /// Fills the given account in place from the parsed login data. When not logged in, it only
        /// sets nType to -1 and leaves every other field as it was.
        /// </summary>
        public void GetGameAccount(ref GameAccount account)
        {
            if (LoginStatus)
            {
                string accName = _uid;
                string userName = _userName;
                account.DisplayName = userName;
                account.AccountName = accName;
                account.Temp = false;
                account.nType = 8;
                Debug.Log("DuoKuSDK accName" + account.AccountName + " nickName " + userName);
                account.RememberPW = true;
            }
            else
            {
                account.nType = -1;
            }
        }

        public void SetUIState(LoginUI.LoginUIState state)
        {
            Debug.Log("duoku SetUIState" + state.ToString());

            // All five panels are hidden first, so only the panel picked below is visible
            // afterwards, whichever state was shown before.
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
                // The account list panel is never shown for this SDK. The user gets the
                // switch-account prompt (or the login screen when not logged in), and LoginUI is
                // sent back to the Login state.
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
            }

        }

        public string GetUIN()
        {
            return _uid;
        }

        private void SetMemberInfo(string infoStr)
        {
            // Each value is read by its key from the response string. For example, a response
            // carrying UID, SESSION and USERNAME entries fills all three fields.
            _uid = WelnoRio.ParseUrlParaByKey(infoStr, "UID");
            _session = WelnoRio.ParseUrlParaByKey(infoStr, "SESSION");
            _userName = WelnoRio.ParseUrlParaByKey(infoStr, "USERNAME");

            Debug.Log("SetMemberInfo uid " + _uid + " nickName " + _userName);
        }

        /// <summary>
        /// Entry point for the SDK's login result. Member info must be parsed first, because
        /// GetAccountByName and GetGameAccount below both read _uid.
        /// </summary>
        public void OnLoginRsp(string loginRsp)
        {
            SetMemberInfo(loginRsp);
            LoginStatus = true;
            if (_loginCallBack != null)
            {
                if (LoginStatus)
                {
                    _loginCallBack(true, String.Empty);
                }
                else
                {
                    _loginCallBack(false, Localization.GetString("preload_retry"));
                }
            }

            if (GameOnlineManager.Instance != null)
            {
                string accName = string.Empty;
                accName = _uid;
                // Reuses a stored account with the same uid so its saved data is kept. A new
                // GameAccount is made only when none exists, and GetGameAccount then writes the
                // name fields onto either one.
                GameAccount account = GameOnlineManager.Instance.AccountManager.GetAccountByName(accName);
                if (account == null)
                {
                    account = new GameAccount();
                }
                this.GetGameAccount(ref account);
                GameOnlineManager.Instance.AccountManager.CurrentAccount = account;

                // A login that arrives while the game is already running counts as an account
                // change, so the running session is told to log out.
                if (StateManager.Instance.ContainState("InGameState"))
                {
                    GameOnlineManager.Instance.NotifyLoginOut("dksdk_logout", true);
                }
            }

            _loginCallBack = null;
        }

        /// <summary>
        /// If a login has already happened, the callback is answered at once and dropped. Otherwise
        /// it stays in _loginCallBack until OnLoginRsp runs.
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
        /// No network step happens here: the account is marked finished and successful, and the SDK
        /// session string becomes its ticket.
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

        private void ShowSwitchAccount()
        {
            UIMsgCenter.Instance.MessageBox.BoxHideType = UIMsgBox.HideType.Manual;
            UIMsgBox.ButtonType msgType = UIMsgBox.ButtonType.YESNO;
            if (!LoginStatus)
            {
                ShowSDKLogin();
            }
            else
            {
                UIMsgCenter.Instance.MessageBox.Show(Localization.GetString("preload_account_dk"), msgType, new UIMsgBox.OnMsgBoxResult(this.OnSwitchAcc), null, String.Empty, String.Empty, String.Empty);
            }
            
        }

        private void OnSwitchAcc(UIMsgBox.Result result)
        {
            if (result.ResultID == UIMsgBox.ResultID.YES)
            {
            }
        }

        public void Logout()
        {
        }

        /// <summary>
        /// Builds a fresh account through GetGameAccount. Because LoginStatus is now false, only
        /// nType gets set, to -1. The New flag is copied from the current account so it survives
        /// the swap.
        /// </summary>
        public void OnLogout()
        {
            LoginStatus = false;
            GameAccount account = new GameAccount();
            GetGameAccount(ref account);
            if (GameOnlineManager.Instance!= null)
            {
                account.New = GameOnlineManager.Instance.AccountManager.CurrentAccount.New;
                GameOnlineManager.Instance.AccountManager.CurrentAccount = account;
                if (StateManager.Instance.ContainState("InGameState"))
                {
                    GameOnlineManager.Instance.NotifyLoginOut("dksdk_logout", true);
                }
            }
        }
    }
}
