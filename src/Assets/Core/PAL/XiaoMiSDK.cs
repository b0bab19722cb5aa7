/*
 * Implements the platform SDK interface for a login flow in which the login result arrives as a
 * URL-parameter string through OnLoginRsp. That string is parsed into uid, session and nickname,
 * and LoginStatus is set. The pending login callback then fires once and is cleared, and
 * GameOnlineManager's current account is filled from those values. LoginSDKAccount answers at once
 * when the user is already logged in; otherwise it shows the login UI and waits for OnLoginRsp.
 * OnLogout clears the state and swaps in an account built for the logged-out case, and SetUIState
 * decides which LoginUI panels are visible.
 */
using System;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Facebook;

namespace Assets.Core.PAL
{
    public class XiaoMiSDK : SDKInterface
    {
        /// <summary>
        /// Init stores this and calls it straight away with success, so callers get their answer
        /// synchronously.
        /// </summary>
        protected SDKInitCallBack _initCallBack;
        /// <summary>
        /// Pending login callback: LoginSDKAccount sets it, and it is cleared after it fires so
        /// that a later OnLoginRsp does not call it again.
        /// </summary>
        protected SDKLoginBack _loginCallBack;
        public bool LoginStatus;
        protected bool _bAlreadyInited;

        private string _uid;
        private string _nickName;
        private string _session;
        public string GetSDKName()
        {
            return "xiaomi";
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
        /// Fills the caller's account from the parsed login values: the uid becomes the account
        /// name and the nickname the display name, with type 10. When logged out, only nType is
        /// set, to -1.
        /// </summary>
        public void GetGameAccount(ref GameAccount account)
        {
            if (LoginStatus)
            {
                string accName = _uid;



                string nickName = _nickName;

                account.DisplayName = nickName;
                account.AccountName = accName;

                account.Temp = false;
                account.nType = 10;

                UnityEngine.Debug.Log("XiaoMiSDK accName" + account.AccountName + " nickName " + nickName);

                account.RememberPW = true;
            }
            else
            {
                account.nType = -1;
            }

        }

        /// <summary>
        /// All five panels are hidden first, so the switch below only has to turn on the one it
        /// wants.
        /// </summary>
        public void SetUIState(LoginUI.LoginUIState state)
        {
            {
                UnityEngine.Debug.Log("xiaomi SetUIState" + state.ToString());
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
                    // AccountList does not show a panel: it opens the switch-account prompt (or
                    // the login UI when logged out) and then asks LoginUI to go back to the Login
                    // state.
                    case LoginUI.LoginUIState.AccountList:
                        {
                            ShowSwitchAccount();
                            LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
                        }
                        break;
                    case LoginUI.LoginUIState.AccountLogin:
                        LoginUI.Instance.AccountLogin.ShowUI(true);
                        break;
                    case LoginUI.LoginUIState.ShowState:
                        {
                            LoginUI.Instance.LoginState.ShowUI(true);
                        }
                        break;
                }
            }
        }

        public string GetUIN()
        {
            return _uid;
        }

        /// <summary>
        /// Expects a URL-style parameter string; each value is read by its key through
        /// WelnoRio.ParseUrlParaByKey.
        /// </summary>
        private void SetMemberInfo(string infoStr)
        {
            _uid = WelnoRio.ParseUrlParaByKey(infoStr, "uid");
            _session = WelnoRio.ParseUrlParaByKey(infoStr, "session");
            _nickName = WelnoRio.ParseUrlParaByKey(infoStr, "nickName");
            UnityEngine.Debug.Log("SetMemberInfo uid " + _uid + " nickName " + _nickName);
        }

        /// <summary>
        /// Member info is parsed and LoginStatus is set before the callback runs, so a callback
        /// that reads GetUIN or GetGameAccount sees the new values.
        /// </summary>
        public void OnLoginRsp(string loginRsp)
        {
            SetMemberInfo(loginRsp);
            LoginStatus = true;
            if (null != _loginCallBack)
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

            if (null != Module<GameOnlineManager>.Instance)
            {
                string accName = string.Empty;
            
                accName = _uid;

                // If an account is already stored under this uid it is reused, so its other fields
                // are kept and GetGameAccount only overwrites the SDK-derived fields.
                GameAccount account = Module<GameOnlineManager>.Instance.AccountManager.GetAccountByName(accName);
                if (null == account)
                {
                    account = new GameAccount();
                }
                GetGameAccount(ref account);
                Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount = account;
            }
            _loginCallBack = null;


        }

        public void LoginSDKAccount(SDKLoginBack loginCallBack)
        {
            _loginCallBack = loginCallBack;
            if (LoginStatus)
            {
                if (null != _loginCallBack)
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
        /// Marks the account as logged in successfully without any network round trip and uses the
        /// SDK session as its ticket.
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

            if (null != LoginUI.Instance)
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
            UIMsgCenter.Instance.MessageBox.BoxHideType = UIMsgBox.HideType.Manual;
            UIMsgBox.ButtonType Btns = UIMsgBox.ButtonType.YESNO;
            if (!LoginStatus)
            {
                ShowSDKLogin();
            }
            else
            {
                // Yes/No box handled by OnSwitchAcc: a NO result goes to Logout, and any other
                // result returns to the login UI.
                UIMsgCenter.Instance.MessageBox.Show(
                    Localization.GetString("preload_account_default"),
                    Btns,
                    OnSwitchAcc,
                    null,
                    Localization.GetString("preload_switchacc"),
                    Localization.GetString("preload_logout"),
                    string.Empty);
            }
        }

        private void OnSwitchAcc(UIMsgBox.Result result)
        {
            if (result.ResultID.Equals(UIMsgBox.ResultID.NO))
            {
                Logout();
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
        /// The fresh account is filled while LoginStatus is false, so GetGameAccount only sets
        /// nType to -1; the New flag is carried over from the previous current account.
        /// </summary>
        public void OnLogout()
        {
            LoginStatus = false;
            GameAccount curAccount = new GameAccount();
            GetGameAccount(ref curAccount);
            if (null != Module<GameOnlineManager>.Instance)
            {
                curAccount.New = Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount.New;
                Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount = curAccount;
            }
        }
    }
}
