/*
 * Adapts a login SDK to SDKInterface and holds the user's uid, user name and token in private
 * fields. Init reports success at once. LoginSDKAccount answers immediately when a login is
 * already recorded; otherwise it parks its callback until the SDK delivers its response to
 * OnLoginRsp. OnLoginRsp parses that string, answers the parked callback and makes a matching
 * GameAccount current, after which LoginGameAccount passes the token on as the ticket. OnLogout
 * clears the flag and swaps in an account with no user data.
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
    public class GfanSDK : SDKInterface
    {
        protected SDKInitCallBack _initCallBack = null;
        /// <summary>
        /// Parked by LoginSDKAccount and cleared after each answer, so a later response cannot fire
        /// a stale callback.
        /// </summary>
        protected SDKLoginBack _loginCallBack = null;
        /// <summary>
        /// True from OnLoginRsp until OnLogout. GetGameAccount and ShowSwitchAccount both branch on
        /// it.
        /// </summary>
        public bool LoginStatus = false;
        protected bool _bAlreadyInited = false;

        /// <summary>
        /// Written only by SetMemberInfo, so these stay null before the first login response.
        /// </summary>
        private string _uid = null;
        private string _userName = null;
        private string _session = null;

        public GfanSDK()
        {


        }

        public string GetSDKName()
        {
            return "gfan";
        }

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
        /// Writes the parsed user data into the account in place. With no login it sets only nType
        /// to -1, and the remaining fields keep their earlier values.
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
                account.nType = 18;
                Debug.Log("GfanSDK accName" + account.AccountName + " nickName " + userName);
                account.RememberPW = true;
            }
            else
            {
                account.nType = -1;
            }
        }

        public void SetUIState(LoginUI.LoginUIState state)
        {
            Debug.Log("gfan SetUIState" + state.ToString());

            // Every panel is hidden first, so the switch below leaves at most the chosen one
            // visible.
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
                // The account list panel itself is never shown. Instead, a logout prompt or the
                // login screen appears, and LoginUI is moved to the Login state.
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

        /// <summary>
        /// The keys here are lowercase uid, token and userName. The token is stored in _session and
        /// later becomes the game ticket.
        /// </summary>
        private void SetMemberInfo(string infoStr)
        {
            _uid = WelnoRio.ParseUrlParaByKey(infoStr, "uid");
            _session = WelnoRio.ParseUrlParaByKey(infoStr, "token");
            _userName = WelnoRio.ParseUrlParaByKey(infoStr, "userName");

            Debug.Log("SetMemberInfo uid " + _uid + " nickName " + _userName);
        }

        /// <summary>
        /// Parsing comes first because the callback's callers and the account lookup below both
        /// rely on _uid being set.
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
                // An existing account with this uid is reused to keep its stored data; otherwise a
                // new one is created and filled by GetGameAccount.
                GameAccount account = GameOnlineManager.Instance.AccountManager.GetAccountByName(accName);
                if (account == null)
                {
                    account = new GameAccount();
                }
                this.GetGameAccount(ref account);
                GameOnlineManager.Instance.AccountManager.CurrentAccount = account;

                // When the game is already in progress, a fresh login is reported as a login
                // status change so the running session is ended.
                if (StateManager.Instance.ContainState("InGameState"))
                {
                    GameOnlineManager.Instance.NotifyLoginOut("sdk_loginstatuschange", true);
                }
            }

            _loginCallBack = null;
        }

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
                // ShowSDKLogin does nothing here, so with no login yet the callback simply waits
                // for OnLoginRsp.
                ShowSDKLogin();
            }
        }

        public void LoginGameAccount(ref GameAccount account)
        {
            // The account is marked done and successful without any network exchange, and the
            // token from the login response is used as the ticket.
            account.State = GameAccount.NetState.Done;
            account.LastResult = GameAccount.NetResult.Success;
            account.Ticket = "1";

            account.Ticket = _session;
        }

        public void ShowSDKLogin()
        {
        }

        /// <summary>
        /// Asks for confirmation only when someone is logged in; otherwise it falls back to
        /// ShowSDKLogin.
        /// </summary>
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
                UIMsgCenter.Instance.MessageBox.Show(Localization.GetString("preload_iflogout"), msgType, new UIMsgBox.OnMsgBoxResult(this.OnSwitchAcc), null, String.Empty, String.Empty, String.Empty);
            }
        }

        private void OnSwitchAcc(UIMsgBox.Result result)
        {
            if (result.ResultID == UIMsgBox.ResultID.YES)
            {
                Logout();
            }
        }

        private void Logout()
        {
        }

        /// <summary>
        /// Because LoginStatus is cleared first, GetGameAccount only sets nType to -1 on the new
        /// account. The New flag is carried over from the account being replaced.
        /// </summary>
        private void OnLogout()
        {
            LoginStatus = false;
            GameAccount account = new GameAccount();
            GetGameAccount(ref account);
            if (GameOnlineManager.Instance != null)
            {
                account.New = GameOnlineManager.Instance.AccountManager.CurrentAccount.New;
                GameOnlineManager.Instance.AccountManager.CurrentAccount = account;
                if (StateManager.Instance.ContainState("InGameState"))
                {
                    GameOnlineManager.Instance.NotifyLoginOut("sdk_loginstatuschange", true);
                }
            }
        }
    }
}
