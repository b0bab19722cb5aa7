/*
 * Connects the PP login to the game's SDKInterface. It switches the login panels and turns the
 * login response into the current GameAccount held by GameOnlineManager. Init only stores the init
 * callback, which fires later from OnUpdatePass. LoginSDKAccount answers at once only after
 * OnLoginRsp has set LoginStatus. OnLoginRsp keeps the HexToken parameter in _token_key, which
 * LoginGameAccount later copies into the account ticket, and GetTicketBytes turns a 32-digit hex
 * ticket into 16 bytes.
 */
using System;
using System.Text;
using UnityEngine;

namespace Assets.Core.PAL
{
    /// <summary>
    /// PP sdk实现类
    /// </summary>
    public class PPSDK : SDKInterface
    {
        /// <summary>
        /// Kept from Init until OnUpdatePass invokes it; nothing in this class clears it.
        /// </summary>
        protected SDKInitCallBack _initcallback;
        protected SDKLoginBack _loginCallBack;
        /// <summary>
        /// Set only by OnLoginRsp and cleared by ResetLoginStatus; GetGameAccount and
        /// LoginSDKAccount branch on it.
        /// </summary>
        public bool LoginStatus = false;
        /// <summary>
        /// Token parsed out of the login response; it stays null until OnLoginRsp runs, and
        /// LoginGameAccount copies it as it is.
        /// </summary>
        private string _token_key;

        /// <summary>
        /// 初始化SDK
        /// </summary>
        /// <param name="initcallback"></param>
        public void Init(SDKInitCallBack initcallback)
        {
            _initcallback = initcallback;
        }
        /// <summary>
        /// 获取SDK名称
        /// </summary>
        /// <returns></returns>
        public  string GetSDKName() { return "PP"; }

        /// <summary>
        /// 预登陆登陆界面
        /// </summary>
        public  void PreLoginUI(SDKPreLoginUICallBack callback)
        {
            // There is no pre-login screen here, so success is reported at once with an empty
            // message.
            callback(true, string.Empty);
        }

       /// <summary>
       /// 获取GameAccount对象
       /// </summary>
       /// <returns></returns>
        public void GetGameAccount(ref GameAccount account)
        {
            // While logged out, the account keeps its other fields and is only tagged with nType
            // -1, the value the other SDK classes also use for no login.
            if (LoginStatus)
            {
                StringInfo stringValue; stringValue = new StringInfo();
                account.AccountName = stringValue.stringValue;
                account.Temp = false;
                account.nType = (int)GameAccount.GameAccountType.PP;
            
                Debug.Log("PPSDK " + account.AccountName);
                account.RememberPW = true;
            }
            else
            {
                account.nType = -1;
            }
        }

        /// <summary>
        /// 设置界面状态
        /// </summary>
        /// <param name="state"></param>
        public void SetUIState(LoginUI.LoginUIState state)
        {


            Debug.Log("PP SetUIState" + state.ToString());
            

            // All five panels are hidden first so that at most one is visible after the switch; a
            // state not listed leaves them all hidden.
            LoginUI.Instance.MainLogin.ShowUI(false);
            LoginUI.Instance.ServerList.ShowUI(false);
            LoginUI.Instance.AccountList.ShowUI(false);
            LoginUI.Instance.AccountLogin.ShowUI(false);
            LoginUI.Instance.LoginState.ShowUI(false);

            switch (state)
            {
                case LoginUI.LoginUIState.Login:
                    LoginUI.Instance.MainLogin.ShowUI(true); break;
                case LoginUI.LoginUIState.ServerList:
                    LoginUI.Instance.ServerList.ShowUI(true); break;
                case LoginUI.LoginUIState.AccountList:
                    // The account list panel is not shown; a switch-account message box takes its
                    // place.
                    ShowSwitchAccount(); break;
                case LoginUI.LoginUIState.AccountLogin:
                    LoginUI.Instance.AccountLogin.ShowUI(true); break;
                case LoginUI.LoginUIState.ShowState:
                    LoginUI.Instance.LoginState.ShowUI(true); break;
                default:
                    break;
            }

        }


        /// <summary>
        /// 获取UIN
        /// </summary>
        /// <returns></returns>
        public string GetUIN()
        {
            StringInfo stringValue; stringValue = new StringInfo();
            return stringValue.stringValue;
        }

        /// <summary>
        /// 验证服务器登入
        /// </summary>
        public void LoginGameAccount(ref GameAccount account)
        {
            // No server round-trip happens: the account is marked done and successful at once, and
            // it carries the SDK token as its ticket.
            account.State = GameAccount.NetState.Done;
            account.LastResult = GameAccount.NetResult.Success;
            account.Ticket = "1";
            account.Ticket = _token_key;//token需要在SDK 回调的地方返回，=_token_key
        }

        public void ShowSDKLogin()
        {
        }
        /// <summary>
        /// 登陆sdk账号，返回结果是调用出按键还是发生了错误
        /// </summary>
        /// <param name="loginCallBack"></param>
        public void LoginSDKAccount(SDKLoginBack loginCallBack)
        {
            _loginCallBack = loginCallBack;

            // Only an existing login answers at once. Otherwise the callback is only stored, and
            // OnLoginRsp later clears it without invoking it.
            if (LoginStatus)
            {
                if (_loginCallBack != null)
                {
                    _loginCallBack.Invoke(true, string.Empty);
                }
                _loginCallBack = null;
            }
        }

        /// <summary>
        /// Completes the deferred Init by reporting success to the stored init callback; before
        /// Init it does nothing.
        /// </summary>
        public void OnUpdatePass()
        {
            if (_initcallback != null)
            {
                _initcallback.Invoke(true, string.Empty);
            }
        }

        ///<summary>
        ///登入回调
        ///</summary>
        public void OnLoginRsp(string loginRsp)
        {
            Debug.Log("PPSDK OnLoginRsp");
            // The response is read as URL-style parameters, and only HexToken is kept.
            _token_key = Core.Helper.WelnoRio.ParseUrlParaByKey(loginRsp, "HexToken");
  
            LoginStatus = true;
            if (Module<Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager>.Instance != null)
            {
                string name = string.Empty;
                StringInfo stringValue; stringValue = new StringInfo();
                name = stringValue.stringValue;
                // A saved account with the same name is reused, so its other fields survive;
                // GetGameAccount then overwrites its login fields.
                GameAccount account = Module<Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager>.Instance.AccountManager.GetAccountByName(name);
                if (account == null)
                {
                    account = new GameAccount();
                }
                GetGameAccount(ref account);

                //preserve the ip and id of the current game server, since the current server data will be updated with the recent one
                GameServer gameServer = new GameServer();
                gameServer.IP = string.Empty;
                if (Module<Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager>.Instance != null)
                {
                    gameServer = Module<Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager>.Instance.ServerManager.CurrentServer;
                }
                Module<Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager>.Instance.AccountManager.CurrentAccount = account;
                // When the captured server has an empty IP, the account's recent server and the
                // current server are left as they are.
                if (Module<Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager>.Instance != null && gameServer.IP != string.Empty)
                {
                    Module<Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager>.Instance.AccountManager.CurrentAccount.RecentServer = gameServer.ID;
                    Module<Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager>.Instance.ServerManager.CurrentServer = gameServer;
                }

                if (StateManager.Instance.ContainState("InGameState"))
                {// PP更换账号提示重启，上报退出游戏
                    Module<Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager>.Instance.NotifyLoginOut("sdk_loginstatuschange", true);
                }
            }
            // Whatever the manager state, the main login flow goes on through the start-button
            // handler, and the pending login callback is dropped.
            LoginUI.Instance.MainLogin.OnStartClick();
            _loginCallBack = null;
        }

        private void ShowSwitchAccount()
        {
            UIMsgCenter.Instance.MessageBox.BoxHideType = UIMsgBox.HideType.Manual;
            UIMsgBox.ButtonType buttonType;
            buttonType = UIMsgBox.ButtonType.YESNO;
            UIMsgCenter.Instance.MessageBox.Show(Localization.GetString("preload_account_pp"), buttonType, OnSwitchAcc, null, Localization.GetString("preload_switchacc"), string.Empty, string.Empty);
        }

        /// <summary>
        /// Either button returns to the Login screen; the result is not inspected.
        /// </summary>
        private void OnSwitchAcc(UIMsgBox.Result result)
        {
            LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
        }

        public void OnLogOff()
        {
            if (Module<Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager>.Instance != null)
            {
                Module<Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager>.Instance.NotifyLoginOut("sdk_loginstatuschange", true);
            }
        }

        /// <summary>
        /// Clears the flag and tags the current account with nType -1. GameOnlineManager and its
        /// current account must exist, because neither is checked.
        /// </summary>
        public void ResetLoginStatus()
        {
            LoginStatus = false;
            Module<Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager>.Instance.AccountManager.CurrentAccount.nType = -1;
        }

        /// <summary>
        /// Requires at least 32 hex digits. A shorter string throws IndexOutOfRangeException, a
        /// non-hex digit throws FormatException, and anything after the 32nd character is ignored.
        /// </summary>
        public byte[] GetTicketBytes(string ticket)
        {
            byte[] Ticket_data = new byte[16];
            int j = 0;
            for (int i = 0; i < 32; i += 2)
            {
                // Each pair of characters forms one byte, with the first digit high. For example
                // "3f" gives 0x30 | 0x0F = 0x3F, so 32 digits fill the 16-byte array.
                byte byteHigh = (byte)(System.Convert.ToByte(ticket[i].ToString(), 16) << 4);
                byte byteLow = System.Convert.ToByte(ticket[i + 1].ToString(), 16);
                Ticket_data[j] = (byte)(byteHigh | byteLow);
                j++;
            }
            return Ticket_data;
        }
    }
}
