/*
 * Connects SINASDK's native login, reached through the SINASDKAndroid instance built in the
 * constructor, to the game's login screens and the GameOnlineManager account. Init starts the
 * native SDK once but reports success on every call. LoginSDKAccount answers at once when already
 * logged in and otherwise starts the native login. OnLoginRsp stores the semicolon-separated
 * member info, sets LoginStatus, answers and drops the pending callback, and makes the account
 * named by the member id current.
 */
using System;
using System.Text;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

namespace Assets.Core.PAL
{
    public class SINASDK : SDKInterface
    {
        protected SDKInitCallBack _initCallBack;
        protected SDKLoginBack _loginCallBack;
        public bool LoginStatus = false;
        /// <summary>
        /// Guards the native init so it runs once per instance.
        /// </summary>
        protected bool _bAlreadyInited = false;
        protected SINASDKFunction _sinaSDKFunction;

        public SINASDK()
        {
            _sinaSDKFunction = new SINASDKAndroid();
        }

        /// <summary>
        /// 获取SDK名称
        /// </summary>
        /// <returns></returns>
        public string GetSDKName()
        {
            return "SINASDK";
        }

        /// <summary>
        /// 初始化SDK
        /// </summary>
        /// <param name="initcallback"></param>
        public void Init(SDKInitCallBack initcallback)
        {
            _initCallBack = initcallback;
            if (!_bAlreadyInited)
            {
                _sinaSDKFunction.InitSDK(false);
                _bAlreadyInited = true;
            }
            // Invoked right after the first native init and on every later call; a null callback
            // throws here.
            _initCallBack.Invoke(true, string.Empty);
        }

        /// <summary>
        /// 预登陆登陆界面
        /// </summary>
        public void PreLoginUI(SDKPreLoginUICallBack callback)
        {
        }

        /// <summary>
        /// 设置界面状态
        /// </summary>
        /// <param name="state"></param>
        public void SetUIState(LoginUI.LoginUIState state)
        {
            Debug.Log("sinasdk SetUIState" + state.ToString());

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
                    // The account list state opens the native login and then returns to the Login
                    // state.
                    ShowSDKLogin(); break;
                case LoginUI.LoginUIState.AccountLogin:
                    LoginUI.Instance.AccountLogin.ShowUI(true); break;
                case LoginUI.LoginUIState.ShowState:
                    LoginUI.Instance.LoginState.ShowUI(true); break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 获取GameAccount对象
        /// </summary>
        /// <returns></returns>
        public void GetGameAccount(ref GameAccount account)
        {
            if (LoginStatus)
            {
                string UinInfo = GetUIN();
                account.AccountName = UinInfo;
                account.Temp = false;
                account.nType = (int)GameAccount.GameAccountType.sina;
                Debug.Log("Sina SDK " + account.AccountName);
                account.RememberPW = true;
            }
            else
            {
                account.nType = -1;
            }
        }

        /// <summary>
        /// 获取UIN 
        /// </summary>
        /// <returns></returns>
        public string GetUIN()
        {
            // Reads the member id, so SetMemberInfo must have run first.
            return _sinaSDKFunction.GetUin();
        }

        /// <summary>
        /// 获取用户信息，本函数不是SDKInterface的接口，返回不和SDK无关
        /// </summary>
        /// <returns></returns>
        public SINASDKMemberInfo GetInfo()
        {
            return _sinaSDKFunction.ReadMemberInfo();
        }

        /// <summary>
        /// Parsing happens in the SINASDKMemberInfo constructor. It throws on a response with fewer
        /// than three non-empty parts, and the old info is then kept.
        /// </summary>
        public void SetMemberInfo(string infoStr)
        {
            SINASDKMemberInfo memberInfo = new SINASDKMemberInfo(infoStr);
            _sinaSDKFunction.SetMemberInfo(memberInfo);
            Debug.Log("sinasdkSetMemberInfo memberInfo " + memberInfo.ToString());
        }

        /// <summary>
        /// 显示登录SINA界面
        /// </summary>
        public void ShowSDKLogin()
        {
            _sinaSDKFunction.Login();
            LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
        }

        /// <summary>
        /// 登陆sdk账号，返回结果是调用出按键还是发生了错误
        /// </summary>
        /// <param name="loginCallBack"></param>
        public void LoginSDKAccount(SDKLoginBack loginCallBack)
        {
            _loginCallBack = loginCallBack;

            // An earlier OnLoginRsp makes this answer at once and drop the callback; otherwise the
            // callback waits for the next login response.
            if (LoginStatus)
            {
                if (_loginCallBack != null)
                {
                    _loginCallBack.Invoke(true, string.Empty);
                }
                _loginCallBack = null;
            }
            else
            {
                //Sina
                _sinaSDKFunction.Login();
            }
        }

        /// <summary>
        /// 验证服务器登入
        /// </summary>
        public void LoginGameAccount(ref GameAccount account)
        {
            // Success is set without any server check, and the ticket becomes the member Token.
            account.State = GameAccount.NetState.Done;
            account.LastResult = GameAccount.NetResult.Success;
            account.Ticket = "1";

            account.Ticket = _sinaSDKFunction.GetSession();
        }

        /// <summary>
        /// 登入回调
        /// </summary>
        /// <param name="loginRsp"></param>
        public void OnLoginRsp(string loginRsp)
        {
            //save the member info
            SetMemberInfo(loginRsp);

            // Any response that parses sets the login flag, so the stored callback gets success.
            LoginStatus = true;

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
            // name starts empty, so the member id is always the lookup key. A saved account with
            // that name is reused and refreshed through GetGameAccount.
            if (Module<GameOnlineManager>.Instance != null)
            {
                string name = string.Empty;
                if (string.IsNullOrEmpty(name))
                {
                    name = _sinaSDKFunction.GetUin();
                }
                GameAccount account = Module<GameOnlineManager>.Instance.AccountManager.GetAccountByName(name);
                if (account == null)
                {
                    account = new GameAccount();
                }
                GetGameAccount(ref account);
                Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount = account;
            }
            _loginCallBack = null;
        }

        private void ShowSwitchAccount()
        {
            UIMsgCenter.Instance.MessageBox.BoxHideType = UIMsgBox.HideType.Manual;
            UIMsgBox.ButtonType buttonType;
            if (!LoginStatus)
            {
                ShowSDKLogin();
            }
            else
            {
                buttonType = UIMsgBox.ButtonType.YESNO;
                UIMsgCenter.Instance.MessageBox.Show(Localization.GetString("preload_account_default"), buttonType, OnSwitchAcc, null, Localization.GetString("preload_switchacc"), Localization.GetString("preload_logout"), String.Empty);
            }
        }

        private void OnSwitchAcc(UIMsgBox.Result result)
        {
            if (result.ResultID == UIMsgBox.ResultID.YES)
            {
                SINASDKInterface.SINASwitchAccount();
            }
        }

        public void Logout()
        {
            _sinaSDKFunction.Logout();
        }

        /// <summary>
        /// With LoginStatus false, GetGameAccount only sets nType -1 on the new account. Copying
        /// New needs a non-null current account.
        /// </summary>
        public void OnLogout()
        {
            LoginStatus = false;
            GameAccount account = new GameAccount();
            GetGameAccount(ref account);
            if (Module<GameOnlineManager>.Instance != null)
            {
                account.New = Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount.New;
                Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount = account;
            }
        }
    }
}
