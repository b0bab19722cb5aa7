/*
 * Adapts a login SDK to SDKInterface by storing the uid, user name and token key that are handed
 * to OnLoginRsp. LoginSDKAccount either answers its callback at once, when a login is already
 * recorded, or parks it until OnLoginRsp delivers the three values. OnLoginRsp then makes a
 * matching GameAccount current, and LoginGameAccount sends the token key as the ticket. OnLogout
 * clears the flag and sets nType to -1 on the current account.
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
    public class KuaiYongSDK : SDKInterface
    {

        private string _uid = null;
        private string _userName = null;
        private string _tokenKey = null;
        /// <summary>
        /// True from OnLoginRsp until OnLogout. GetGameAccount copies user data only while it is
        /// set.
        /// </summary>
        private bool _loginStatus = false;
        private SDKInitCallBack _initcallback = null;
        /// <summary>
        /// Parked callback from LoginSDKAccount, cleared after it is answered.
        /// </summary>
        private SDKLoginBack _loginCallBack = null;

        public KuaiYongSDK()
        {
        }

        public void Init(SDKInitCallBack initcallback)
        {
            _initcallback = initcallback;
            _initcallback(true, string.Empty);
        }

        public string GetSDKName()
        {
            return "kuaiyong";
        }

        public void PreLoginUI(SDKPreLoginUICallBack callback)
        {
            callback(true, string.Empty);
        }

        /// <summary>
        /// Copies the stored user data into the account in place. With no login, only nType
        /// changes, to -1.
        /// </summary>
        public void GetGameAccount(ref GameAccount account)
        {
            if (_loginStatus)
            {
                account.DisplayName = _userName;
                account.AccountName = _uid;
                account.Temp = false;
                account.nType = 26;
                Debug.Log("KuaiYong GetGameAccount  " + account.AccountName);
                account.RememberPW = true;
            }
            else
            {
                account.nType = -1;
            }
        }

        /// <summary>
        /// Receives already-separated values, so no parsing is needed. For example,
        /// OnLoginRsp("u1", "name", "tk") makes the current account u1 with display name "name",
        /// and a later LoginGameAccount uses "tk" as its ticket.
        /// </summary>
        public void OnLoginRsp(string uid, string userName, string tokenKey)
        {
            _loginStatus = true;
            _uid = uid;
            _userName = userName;
            _tokenKey = tokenKey;

            if (_loginCallBack != null)
            {
                if (_loginStatus)
                {
                    _loginCallBack(true, String.Empty);
                }
                else
                {
                    _loginCallBack(false, Localization.GetString("preload_retry"));
                }
            }

            // Skipped when there is no online manager yet. The stored fields still let a later
            // GetGameAccount fill an account.
            if (GameOnlineManager.Instance != null)
            {
                string accName = _uid;
                GameAccount account = GameOnlineManager.Instance.AccountManager.GetAccountByName(accName);
                if (account == null)
                {
                    account = new GameAccount();
                }
                this.GetGameAccount(ref account);
                GameOnlineManager.Instance.AccountManager.CurrentAccount = account;

                // A login that arrives mid-game is reported as a status change so the running
                // session is ended.
                if (StateManager.Instance.ContainState("InGameState"))
                {
                    GameOnlineManager.Instance.NotifyLoginOut("sdk_loginstatuschange", true);
                }
            }

            _loginCallBack = null;
        }

        public void SetUIState(LoginUI.LoginUIState state)
        {
            Debug.Log("kuaiyong SetUIState" + state.ToString());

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
                // The account list panel is replaced by ShowSwitchAccount, and LoginUI returns to
                // the Login state.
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

        public void LoginGameAccount(ref GameAccount account)
        {
            // Marks the account done and successful with no network step, and uses the token key
            // from OnLoginRsp as the ticket.
            account.State = GameAccount.NetState.Done;
            account.LastResult = GameAccount.NetResult.Success;
            account.Ticket = "1";

            account.Ticket = _tokenKey;
        }

        public void ShowSDKLogin()
        {
        }

        /// <summary>
        /// With a login already recorded, the callback is answered and dropped at once. Otherwise
        /// it stays parked, and because ShowSDKLogin does nothing, only OnLoginRsp will answer it.
        /// </summary>
        public void LoginSDKAccount(SDKLoginBack loginCallBack)
        {
            _loginCallBack = loginCallBack;
            if (_loginStatus)
            {
                if (loginCallBack != null)
                {
                    loginCallBack(true, string.Empty);
                }
                _loginCallBack = null;
            }
            else
            {
                ShowSDKLogin();
            }
        }

        public void Logout()
        {
        }

        /// <summary>
        /// Changes the current account object in place, setting only nType to -1 and keeping its
        /// names and other fields, instead of building a new account.
        /// </summary>
        public void OnLogout()
        {
            _loginStatus = false;
            if (GameOnlineManager.Instance != null)
            {
                GameAccount account = GameOnlineManager.Instance.AccountManager.CurrentAccount;
                account.nType = -1;
                GameOnlineManager.Instance.AccountManager.CurrentAccount = account;
                if (StateManager.Instance.ContainState("InGameState"))
                {
                    GameOnlineManager.Instance.NotifyLoginOut("sdk_loginstatuschange", true);
                }
            }
        }

        /// <summary>
        /// Sends the account-list request straight to ShowSDKLogin without a confirmation box.
        /// </summary>
        private void ShowSwitchAccount()
        {
			ShowSDKLogin();
        }
    }
}
