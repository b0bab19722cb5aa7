/*
 * Adapts one store's login to the game's SDKInterface. Init reports success at once, and
 * LoginSDKAccount either answers a pending login callback right away or shows the login UI.
 * OnLoginRsp later receives the SDK's response string and reads uid, username and token from it
 * with ParseUrlParaByKey. It then sets LoginStatus and makes that user the AccountManager's
 * current account. GetGameAccount and LoginGameAccount copy the stored identity and token into
 * GameAccount objects, and OnLogout clears the login state.
 */
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

namespace Assets.Core.PAL
{
    public class AnzhiSDK : SDKInterface
    {
        protected SDKInitCallBack _initCallBack;
        /// <summary>
        /// Set by LoginSDKAccount and cleared as soon as it has been invoked, so each stored
        /// callback is answered at most once.
        /// </summary>
        protected SDKLoginBack _loginCallBack;
        /// <summary>
        /// True after OnLoginRsp and false after OnLogout. GetGameAccount, LoginSDKAccount and
        /// ShowSwitchAccount branch on it.
        /// </summary>
        public bool LoginStatus;
        /// <summary>
        /// Set on the first Init. Every Init call, first or not, still reports success to its
        /// callback.
        /// </summary>
        protected bool _bAlreadyInited = false;

        private string _uid;
        private string _nickName;
        private string _userName;
        /// <summary>
        /// Token parsed from the login response. LoginGameAccount hands it out as the account
        /// ticket.
        /// </summary>
        private string _session;

        public string GetSDKName()
        {
            return "anzhi";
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
        /// When logged in, writes the uid as AccountName and the username (copied into _nickName)
        /// as DisplayName. When logged out it only sets nType to -1 and leaves every other field as
        /// it was.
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
                account.nType = (int)PlatformConst.PlatformType.PPTV;
                Debug.Log("AnzhiSDK accName" + account.AccountName + " nickName " + nickName);
                account.RememberPW = true;
            }
            else
            {
                account.nType = -1;
            }
        }

        /// <summary>
        /// Hides all five login panels first, so at most one is visible afterwards. An unlisted
        /// state leaves everything hidden.
        /// </summary>
        public void SetUIState(LoginUI.LoginUIState state)
        {
            Debug.Log("anzhi SetUIState" + state.ToString());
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
                // The account list panel itself is never shown here. Logged-in players get a
                // confirmation box, logged-out ones the login view, and the UI is then asked for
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
                default:
                    break;
            }
        }

        public string GetUIN()
        {
            return _uid;
        }

        /// <summary>
        /// Reads a value from "key^value" pieces joined by "&amp;". A piece must split into exactly
        /// two parts or it is skipped, key and value are trimmed, and the first match wins.
        /// Example: "uid^42&amp;username^ bob " with key "username" returns "bob". A piece "a^b^c"
        /// is ignored, and a missing key or an empty input returns null. A null strParam throws at
        /// Split.
        /// </summary>
        public static string ParseUrlParaByKey(string strParam, string key)
        {
            const string PACKAGE_SPLIT = @"&";
            const string PARA_SPLIT = @"^";

            string val = null;
            var splits = strParam.Split(new string[] { PACKAGE_SPLIT }, System.StringSplitOptions.None);
            foreach (var split in splits)
            {
                var paras = split.Split(new string[] { PARA_SPLIT }, System.StringSplitOptions.None);
                if (paras.Length == 2)
                {
                    // The incoming key is compared as given; only the piece's key is trimmed.
                    if (key == paras[0].Trim())
                    {
                        val = paras[1].Trim();
                        break;
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// _nickName is taken from username, so display name and user name match for this SDK. Only
        /// the token's presence is logged, not its value.
        /// </summary>
        private void SetMemberInfo(string infoStr)
        {
            _uid = ParseUrlParaByKey(infoStr, "uid");
            _userName = ParseUrlParaByKey(infoStr, "username");
            _session = ParseUrlParaByKey(infoStr, "token");
            Debug.Log(" session " + (string.IsNullOrEmpty(_session) ? "missing" : "received"));
            _nickName = _userName;
            Debug.Log("SetMemberInfo uid " + _uid
                + " nickName " + _nickName + " userName " + _userName);
        }

        /// <summary>
        /// Member info and LoginStatus are stored before the pending callback runs, so anything it
        /// reads through GetUIN or LoginStatus is already updated. The account for the uid is
        /// reused if the AccountManager has it, otherwise created, and is refreshed by
        /// GetGameAccount before becoming current.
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
        /// If already logged in, the callback is answered immediately and dropped. Otherwise it
        /// waits in _loginCallBack until OnLoginRsp arrives after the login UI is shown.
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
        /// Marks the game login done and successful without any network step. The ticket ends up as
        /// the token from the last login response, or null if none was parsed.
        /// </summary>
        public void LoginGameAccount(ref GameAccount account)
        {
            account.State = GameAccount.NetState.Done;
            account.LastResult = GameAccount.NetResult.Success;
            account.Ticket = "1";
            account.Ticket = _session;
        }

        /// <summary>
        /// Only logs when LoginUI has no instance, so a login requested before the UI exists is not
        /// retried here.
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
        /// The message box is switched to manual hiding before being shown, and its answer goes to
        /// OnSwitchAcc.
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
                UIMsgCenter.Instance.MessageBox.Show(Localization.GetString("preload_iflogout"), type, OnSwitchAcc, null, Localization.GetString("no"), Localization.GetString("yes"));
            }
        }

        /// <summary>
        /// Only a NO result acts, by calling Logout. Any other result leaves the login as it is.
        /// </summary>
        private void OnSwitchAcc(UIMsgBox.Result result)
        {
            if (result.ResultID == UIMsgBox.ResultID.NO)
            {
                Logout();
                return;
            }
        }

        public void Logout()
        {
        }

        /// <summary>
        /// Clears LoginStatus and sets the current account's nType to -1. The logout is passed on
        /// to the game only while an "InGameState" state is present.
        /// </summary>
        public void OnLogout()
        {
            LoginStatus = false;

            if (GameOnlineManager.Instance != null)
            {
                GameOnlineManager.Instance.AccountManager.CurrentAccount.nType = -1;

                if (StateManager.Instance.ContainState("InGameState"))
                {
                    GameOnlineManager.Instance.NotifyLoginOut("dksdk_logout", true);
                }
            }
        }
    }
}
