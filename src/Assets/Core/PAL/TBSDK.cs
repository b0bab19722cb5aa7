/*
 * Connects the tb native login, reached through TBFunction, to the game's login screens and the
 * GameOnlineManager account. Init is two-step: the first call starts the native init, and
 * OnSDKInit, or OnSDKCheckUpdate after an update check, later answers the stored callback.
 * LoginSDKAccount stores a callback and starts the native login. OnLoginRsp treats only "userOK"
 * as success, answers the callback and installs the account found by uin. After login responses
 * and platform exits, RestoreSIG runs half a second later through a coroutine.
 */
using System.Collections.Generic;
using System.Text;
using Assets.Core.ResMgr;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

namespace Assets.Core.PAL
{
    public class TBSDK : SDKInterface
    {
        /// <summary>
        /// Set to TBFunAndroid in the constructor; every native call goes through it.
        /// </summary>
        protected TBFunction _TBfunction;
    
        protected SDKInitCallBack _initCallBack;
        protected SDKLoginBack _loginCallBack;
        public bool _bNeedCheckUpdate = false;

        protected bool _bAlreadyInited = false;
        public bool LoginStatus = false;
  
        public TBSDK()
        {
                    _TBfunction = new TBFunAndroid();
        }

        public static string TB_LOGIN_STATE_NOT_LOGIN = "0";
        /// <summary>
        /// 获取SDK名称
        /// </summary>
        /// <returns></returns>
        public string GetSDKName() { return "tb"; }

        /// <summary>
        /// 初始化SDK
        /// </summary>
        /// <param name="initcallback"></param>
        public void Init(SDKInitCallBack initcallback)
        {
           _initCallBack = initcallback;
           // Only the first call starts the native init and leaves the callback to OnSDKInit or
           // OnSDKCheckUpdate. Later calls replay a "0" result, so the new callback gets success
           // at once.
           if (!_bAlreadyInited)
           {
               _TBfunction.InitSDK(false);
               _bAlreadyInited = true;
           }else{
               OnSDKInit("0");//Init has been done, we don't need to necessary to check SDK status
           }
        }

        /// <summary>
        /// 预登陆登陆界面
        /// </summary>
        public void PreLoginUI(SDKPreLoginUICallBack callback){}

        /// <summary>
        /// 获取GameAccount对象
        /// </summary>
        /// <returns></returns>
        public void GetGameAccount(ref GameAccount account)
        {
            if (LoginStatus)
            {
                StringInfo nickInfo; nickInfo = new StringInfo();
                // The nickname and uin come from the native layer through ref StringInfo.
                _TBfunction.U3dNdGetNickname(ref nickInfo);

                StringInfo UinInfo; UinInfo = new StringInfo();
                _TBfunction.U3dNdGetUin(ref UinInfo);
                if (UinInfo.stringValue != null)
                {
                    UnityNSLogger.Log("uid" + UinInfo.stringValue);
                }

                account.DisplayName = nickInfo.stringValue;
                account.AccountName = UinInfo.stringValue;
                account.Temp = false;
                account.nType = (int)GameAccount.GameAccountType.tb;
                UnityNSLogger.Log("TBSDK " + account.AccountName);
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
        public  void SetUIState(LoginUI.LoginUIState state)
        {
           
                UnityNSLogger.Log("tb SetUIState" + state.ToString());

                LoginUI.Instance.MainLogin.ShowUI(false);
                LoginUI.Instance.ServerList.ShowUI(false);
                LoginUI.Instance.AccountList.ShowUI(false);
                LoginUI.Instance.AccountLogin.ShowUI(false);
                LoginUI.Instance.LoginState.ShowUI(false);
                
                

            switch (state)
            {
                case LoginUI.LoginUIState.Login :
                    LoginUI.Instance.MainLogin.ShowUI(true);break;
                case LoginUI.LoginUIState.ServerList:
                    LoginUI.Instance.ServerList.ShowUI(true); break;
                case LoginUI.LoginUIState.AccountList:
                    // The account list state opens the native login or the native account list
                    // instead of the panel.
                    ShowSwitchAccount();break;
                case LoginUI.LoginUIState.AccountLogin:
                    LoginUI.Instance.AccountLogin.ShowUI(true); break;
                case LoginUI.LoginUIState.ShowState:
                    LoginUI.Instance.LoginState.ShowUI(true);break;
                default:
                    break;
            }
           
        }

        /// <summary>
        /// 获取UIN 
        /// </summary>
        /// <returns></returns>
        public  string GetUIN()
        {
            StringInfo UinInfo; UinInfo = new StringInfo();
            _TBfunction.U3dNdGetUin(ref UinInfo);
            return UinInfo.stringValue;
        }

        /// <summary>
        /// 初始化SDK回调函数
        /// </summary>
        /// <param name="strInitState"></param>
        public void OnSDKInit(string strInitState)
        {
            UnityNSLogger.Log("TBSDK OnSDKInit:" + strInitState);
            // Only "0" counts as ready. Any other value starts an update check, and
            // OnSDKCheckUpdate turns that result into the init callback's answer.
            if(strInitState == "0")
            {
                if (_initCallBack != null)
                {
                    _initCallBack.Invoke(true, string.Empty);
                }
            }
            else
            {//login status unknown, we have to check for update
                _TBfunction.CheckUpdate();
            }
        }

        /// <summary>
        /// 登入回调 
        /// </summary>
        /// <param name="loginRsp"></param>
        public void OnLoginRsp(string loginRsp)
        {
            ResourceMgr.Instance.RunTask(delayRestoreSIG());//for shared sdk library, we have to delay the restore SIG stuff
            UnityNSLogger.Log("TBSDK OnLoginRsp:" + loginRsp);
            LoginStatus = true;
            // Only the exact string "userOK" counts as a login. OnLogout passes "logout" so that
            // it runs this same path as a failure.
            if (loginRsp == "userOK")
            {
                LoginStatus = true;
            }
            else
            {
                LoginStatus = false;
            }
            if (_loginCallBack != null)
            {
                if (LoginStatus)
                {
                    _loginCallBack.Invoke(true, string.Empty);
                }
                else
                {
                    _loginCallBack.Invoke(false, Localization.GetString("preload_retry"));
                }
            }
            // This also runs after a failed login: GetGameAccount then only tags the account found
            // by uin with nType -1 before it becomes current.
            if (Module<GameOnlineManager>.Instance != null)
            {
                string name = string.Empty;
                StringInfo UinInfo; UinInfo = new StringInfo();
                _TBfunction.U3dNdGetUin(ref UinInfo);
                name = UinInfo.stringValue;
                GameAccount account = Module<GameOnlineManager>.Instance.AccountManager.GetAccountByName(name);
                if (account == null)
                {
                    account = new GameAccount();
                }
                GetGameAccount(ref account);
                Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount = account;
                // A login response received while in game, whether it succeeded or not, asks the
                // manager to log out.
                if (StateManager.Instance.ContainState("InGameState"))
                {
                    Module<GameOnlineManager>.Instance.NotifyLoginOut("dksdk_logout", true);
                }
            }
            _loginCallBack = null;
        }
        
       /// <summary>
       /// 检查更新回调函数
       /// </summary>
       /// <param name="strState"></param>
        public void OnSDKCheckUpdate(string strState)
        {
            UnityNSLogger.Log("OnTBSDKCheckUpdate:" + strState);
            // "0" reports success and keeps the callback. Any other state reports failure with the
            // retry text and drops the callback.
            switch (strState)
            {
                case "0":
                    {
                        if (_initCallBack != null)
                        {
                            _initCallBack.Invoke(true, string.Empty);
                        }
                        break;
                    }
                default:
                    _initCallBack.Invoke(false, Localization.GetString("preload_retry"));
                    _initCallBack = null;
                break;
            }
        }

        private void ShowSwitchAccount()
        {
            UIMsgCenter.Instance.MessageBox.BoxHideType = UIMsgBox.HideType.Manual;
            UIMsgBox.ButtonType buttonType;
            // Without a login this opens the native login, otherwise the native account list;
            // either way the UI returns to the Login state.
            if (!LoginStatus)
            {
                _TBfunction.Login();
            }
            else
            {
                _TBfunction.EnterAccountList();
            }
            LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
        }

        private void OnSwitchAcc(UIMsgBox.Result result)
        {
            if (result.ResultID == UIMsgBox.ResultID.YES)
            {
                 _TBfunction.EnterAccountList();
            }
            LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
        }

        /// <summary>
        /// 登录sdk账号
        /// </summary>
        /// <param name="loginCallBack"></param>
        public void LoginSDKAccount(SDKLoginBack loginCallBack)
        {
            // Always starts the native login, even when LoginStatus is already set. OnLoginRsp
            // answers and clears the stored callback.
            _loginCallBack = loginCallBack;
                _TBfunction.Login();
        }

        /// <summary>
        /// 验证服务器登入
        /// </summary>
        public void LoginGameAccount(ref GameAccount account)
        {
            account.State = GameAccount.NetState.Done;
            account.LastResult = GameAccount.NetResult.Success;
            account.Ticket = "1";
            // Success is reported without a server check, and the ticket becomes the native
            // session string.
            StringInfo sessionInfo; sessionInfo = new StringInfo();
            _TBfunction.U3dNdGetSession(ref sessionInfo);
            account.Ticket = sessionInfo.stringValue;
            if (sessionInfo.stringValue != null)
            {
                UnityNSLogger.Log("uininfo received");
            }
        }
        
        /// <summary>
        /// 离开平台时的回调函数
        /// </summary>
        /// <param name="curState"></param>
         public void OnLeavePlatform(string curState)
        {
                UnityNSLogger.Log("TBSDK OnLeavePlatform:" + curState);

                string leaveType = Core.Helper.WelnoRio.ParseUrlParaByKey(curState, "leavedType");

                switch (leaveType)
                {
                    case "TBPlatformLeavedFromLogin":
                        {   
                            break;
                        }
                    case "TBPlatformLeavedFromUserCenter":
                        {   
                            break;
                        }
                    case "TBPlatformLeavedFromUserPay":
                        {
                            string orderID = Core.Helper.WelnoRio.ParseUrlParaByKey(curState, "order");
                            break;
                        }
                }

                if(_TBfunction.GetLoginStatus()==0)
                {//需要登陆，那已经登出或取消
                }
                // The SIG restore is queued after every exit, whatever the exit type or login
                // status.
                ResourceMgr.Instance.RunTask(delayRestoreSIG());//for shared sdk library, we have to delay the restore SIG stuff

        }

         /// <summary>
         /// Waits 0.5 seconds of scaled game time before RestoreSIG. WaitForSeconds follows
         /// Time.timeScale, so a zero time scale holds it back.
         /// </summary>
         System.Collections.IEnumerator delayRestoreSIG()
         {
             yield return new WaitForSeconds(0.5f);
             _TBfunction.RestoreSIG();
         }

       /// <summary>
       /// 显示TB登录界面
       /// </summary>
         public void ShowSDKLogin()
        {
            _TBfunction.Login();
        }

        /// <summary>
        /// Runs the failed-login path of OnLoginRsp: LoginStatus becomes false, any pending
        /// callback gets the retry message, and the account found by uin becomes current with nType
        /// -1.
        /// </summary>
        public void OnLogout()
        {
            OnLoginRsp("logout");
        }

        /// <summary>
        /// session 无效的回调
        /// </summary>
        public void OnSessionInvalid()
        {
            // Logs out natively first. It then installs a fresh logged-out account that keeps the
            // current account's New flag, and reports the invalid session to the manager.
            _TBfunction.Logout();
            LoginStatus = false;
            GameAccount account = new GameAccount();
            GetGameAccount(ref account);
            if (Module<GameOnlineManager>.Instance != null)
            {
                account.New = Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount.New;
                Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount = account;
                Module<GameOnlineManager>.Instance.NotifyLoginOut("preload_session_invalid", true);
            }
        }

        public void OnApplicationPause(bool bPause)
        {
            // Only resuming, when bPause is false, calls ShowPause; pausing does nothing.
            if (!bPause)
            {
                _TBfunction.ShowPause();
            }
        }
    }
}
