/*
 * Implements SDKInterface for a store SDK whose login happens outside the game. The game asks for
 * a login through LoginSDKAccount, and the answer arrives later as a query string in OnLoginRsp,
 * which fills the uid, nickname and token fields. Those three fields are the shared state:
 * GetGameAccount copies them into a GameAccount, and LoginGameAccount passes the token on as the
 * ticket without any network exchange. A login or logout that arrives while the game is running
 * replaces the current account and raises the login-status notice so the game can react.
 */
using System;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

namespace Assets.Core.PAL
{
    /// <summary>
    /// Wandoujia store adapter: WandoujiaMessageReceiver hands it the login answer ("uid=..&amp;nick=..&amp;token=..")
    /// and the logout notice; until a login answer LoginStatus stays false and accounts get type -1.
    /// </summary>
    public class WandoujiaSDK : SDKInterface
    {
        /// <summary>
        /// Pending login callback. LoginSDKAccount sets it, and either LoginSDKAccount or
        /// OnLoginRsp invokes it at most once and then clears it.
        /// </summary>
        protected SDKLoginBack _loginCallBack = null;
        /// <summary>
        /// True from OnLoginRsp until OnLogout. It decides whether GetGameAccount fills the account
        /// or only marks it with type -1.
        /// </summary>
        public bool LoginStatus = false;

        /// <summary>
        /// Only OnLoginRsp sets these three fields, and OnLogout leaves them as they are. _session
        /// is the token that LoginGameAccount hands on as the ticket.
        /// </summary>
        private string _uid = null;
        private string _userName = null;
        private string _session = null;

        public string GetSDKName()
        {
            return "wandoujia";
        }

        public void Init(SDKInitCallBack initcallback)
        {
            // Nothing is set up here; success is reported at once, synchronously, with an empty
            // message.
            initcallback(true, string.Empty);
        }

        public void PreLoginUI(SDKPreLoginUICallBack callback)
        {
        }

        /// <summary>
        /// When logged out, only nType changes to -1; the names and other fields of the passed
        /// account keep whatever values they had.
        /// </summary>
        public void GetGameAccount(ref GameAccount account)
        {
            if (LoginStatus)
            {
                account.DisplayName = _userName;
                account.AccountName = _uid;
                account.Temp = false;
                account.nType = 29;
                account.RememberPW = true;
            }
            else
            {
                account.nType = -1;
            }
        }

        public void SetUIState(LoginUI.LoginUIState state)
        {
            // MainLogin shows for both the Login and the AccountList state. The AccountList panel
            // itself is always hidden, and every other panel shows only for its own state.
            LoginUI.Instance.MainLogin.ShowUI(state == LoginUI.LoginUIState.Login || state == LoginUI.LoginUIState.AccountList);
            LoginUI.Instance.ServerList.ShowUI(state == LoginUI.LoginUIState.ServerList);
            LoginUI.Instance.AccountList.ShowUI(false);
            LoginUI.Instance.AccountLogin.ShowUI(state == LoginUI.LoginUIState.AccountLogin);
            LoginUI.Instance.LoginState.ShowUI(state == LoginUI.LoginUIState.ShowState);
        }

        /// <summary>
        /// Null until the first login answer, and still the last uid after a logout.
        /// </summary>
        public string GetUIN()
        {
            return _uid;
        }

        public void OnLoginRsp(string loginRsp)
        {
            // Each key is pulled out of a string such as uid=1001&nick=abc&token=xyz by
            // WelnoRio.ParseUrlParaByKey.
            _uid = WelnoRio.ParseUrlParaByKey(loginRsp, "uid");
            _userName = WelnoRio.ParseUrlParaByKey(loginRsp, "nick");
            _session = WelnoRio.ParseUrlParaByKey(loginRsp, "token");
            LoginStatus = true;
            // The pending callback runs once and is then cleared, so a later login answer does not
            // call it again.
            if (_loginCallBack != null)
            {
                _loginCallBack(true, String.Empty);
            }
            _loginCallBack = null;

            // An account already stored under this uid is reused, otherwise a new one is made.
            // GetGameAccount then fills it from the fields just set.
            if (GameOnlineManager.Instance != null)
            {
                GameAccount account = GameOnlineManager.Instance.AccountManager.GetAccountByName(_uid);
                if (account == null)
                {
                    account = new GameAccount();
                }
                GetGameAccount(ref account);
                GameOnlineManager.Instance.AccountManager.CurrentAccount = account;
                if (StateManager.Instance.ContainState("InGameState"))
                {
                    GameOnlineManager.Instance.NotifyLoginOut("sdk_loginstatuschange", true);
                }
            }
        }

        /// <summary>
        /// LoginStatus is cleared first, so the fresh account gets only nType -1 from
        /// GetGameAccount. The uid, name and token fields are not cleared.
        /// </summary>
        public void OnLogout()
        {
            LoginStatus = false;
            GameAccount account = new GameAccount();
            GetGameAccount(ref account);
            if (GameOnlineManager.Instance != null)
            {
                GameOnlineManager.Instance.AccountManager.CurrentAccount = account;
                if (StateManager.Instance.ContainState("InGameState"))
                {
                    GameOnlineManager.Instance.NotifyLoginOut("sdk_loginstatuschange", true);
                }
            }
        }

        /// <summary>
        /// If the login has already arrived, the callback fires at once; otherwise it waits for
        /// OnLoginRsp. A second call made before the answer replaces the first callback.
        /// </summary>
        public void LoginSDKAccount(SDKLoginBack loginCallBack)
        {
            _loginCallBack = loginCallBack;
            if (LoginStatus)
            {
                _loginCallBack(true, string.Empty);
                _loginCallBack = null;
            }
        }

        public void LoginGameAccount(ref GameAccount account)
        {
            // The account is marked done and successful straight away with the SDK token as its
            // ticket; before any login answer that ticket is null.
            account.State = GameAccount.NetState.Done;
            account.LastResult = GameAccount.NetResult.Success;
            account.Ticket = _session;
        }

        public void ShowSDKLogin()
        {
        }
    }
}
