/*
 * Connects QH360SDK's native login, reached through the QH360SDKAndroid instance built in the
 * constructor, to the game's login screens and the GameOnlineManager account. Init starts the
 * native SDK once but reports success on every call. LoginSDKAccount answers at once when already
 * logged in and otherwise starts the native login. OnLoginRsp parses the response into member
 * info, derives LoginStatus from whether an id was found, answers the stored callback once and
 * makes the matching account current.
 */
using System;
using System.Text;
using Assets.Core.ResMgr;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

namespace Assets.Core.PAL
{
    public class QH360SDK : SDKInterface
    {
        protected SDKInitCallBack _initCallBack;
        protected SDKLoginBack _loginCallBack;
        public bool LoginStatus = false;
        /// <summary>
        /// Guards the native init so that repeated Init calls do not run it twice.
        /// </summary>
        protected bool _bAlreadyInited = false;
        protected QH360SDKFunction _qh360SDKFunction;

        public QH360SDK()
        {
            _qh360SDKFunction = new QH360SDKAndroid();
        }

        /// <summary>
        /// 获取SDK名称
        /// </summary>
        /// <returns></returns>
        public string GetSDKName()
        {
            return "QH360SDK";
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
                _qh360SDKFunction.InitSDK(false);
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
                account.nType = (int)GameAccount.GameAccountType.qh360;
                Debug.Log("360SDK " + account.AccountName);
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
            // Reads the id from the stored member info, so SetMemberInfo must have run first.
            return _qh360SDKFunction.GetUin();
        }

        /// <summary>
        /// 获取用户信息，本函数不是SDKInterface的接口，返回不和SDK无关
        /// </summary>
        /// <returns></returns>
        public QH360MemberInfo GetInfo()
        {
            return _qh360SDKFunction.ReadMemberInfo();
        }

        /// <summary>
        /// Every login response replaces the stored member info, including a failed one whose
        /// fields are all null.
        /// </summary>
        public void SetMemberInfo(string infoStr)
        {
            QH360MemberInfo memberInfo = new QH360MemberInfo(infoStr);
            _qh360SDKFunction.SetMemberInfo(memberInfo);
            Debug.Log("360sdkSetMemberInfo memberInfo " + memberInfo.ToString());
        }
        /// <summary>
        /// 设置界面状态
        /// </summary>
        /// <param name="state"></param>
        public void SetUIState(LoginUI.LoginUIState state)
        {


            Debug.Log("360SDK SetUIState" + state.ToString());
            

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
        /// 显示登录360界面
        /// </summary>
        public void ShowSDKLogin()
        {
                _qh360SDKFunction.Login();

                LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
        }

        /// <summary>
        /// 登陆sdk账号，返回结果是调用出按键还是发生了错误
        /// </summary>
        /// <param name="loginCallBack"></param>
        public void LoginSDKAccount(SDKLoginBack loginCallBack)
        {
            _loginCallBack = loginCallBack;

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
                _qh360SDKFunction.Login();
            }
        }

        /// <summary>
        /// 验证服务器登入
        /// </summary>
        public void LoginGameAccount(ref GameAccount account)
        {
            // Success is set without a server check. The ticket ends up as the member ticket,
            // which is null when the login response was not ok.
            account.State = GameAccount.NetState.Done;
            account.LastResult = GameAccount.NetResult.Success;
            account.Ticket = "1";

            account.Ticket = _qh360SDKFunction.GetSession();
        }

        /// <summary>
        /// 登入回调
        /// </summary>
        /// <param name="loginRsp"></param>
        public void OnLoginRsp(string loginRsp)
        {
            //save the member info
            SetMemberInfo(loginRsp);

            // The member info holds an id only when the response's status is ok.
            LoginStatus = _qh360SDKFunction.GetUin() != null;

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
            // The current account changes only after a successful login; a failure leaves it as it
            // was.
            if (LoginStatus && Module<GameOnlineManager>.Instance != null)
            {
                //360
                string name = string.Empty;
                // name starts empty, so the member id is always used as the lookup key.
                if (string.IsNullOrEmpty(name))
                {
                    name = _qh360SDKFunction.GetUin();
                }
                GameAccount account = Module<GameOnlineManager>.Instance.AccountManager.GetAccountByName(name);
                if (account == null)
                {
                    account = new GameAccount();
                }
                GetGameAccount(ref account);
                Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount = account;
            }
            // The callback is dropped so that a later response does not invoke it again.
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
                QH360Interface.QH360SwitchAccount();
            }
        }

        public void Logout()
        {
            _qh360SDKFunction.Logout();
        }

        /// <summary>
        /// With LoginStatus false, GetGameAccount only sets nType -1 on the fresh account. Its New
        /// flag is copied from the current account, which must not be null.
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
