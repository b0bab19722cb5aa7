/*
 * Routes account work through a MelveRoFunction object instead of keeping user fields itself. When
 * LoginStatus is false, LoginSDKAccount starts the service login through that object. OnLoginRsp
 * wraps the reply in a MelveRoMemberInfo and stores it there, and every later read of uin, user
 * name and session token comes back from it. Callback, LoginStatus and CurrentAccount handling
 * follow one fixed order: parse, set status, fire and clear the callback, then install the account
 * found by name. Two MelveRoFunction implementations follow, each keeping the member info in a
 * field.
 */
using System.Text;


namespace Assets.Core.PAL
{
    /// <summary>
    /// Adapter for the melvero account service. All service calls go through _c1wanfunction, which
    /// the constructor always sets to the Android implementation.
    /// </summary>
    public class MelveRoSDK : SDKInterface
    {
        protected SDKInitCallBack _initCallBack = null;
        /// <summary>
        /// LoginSDKAccount keeps this while the service login runs; OnLoginRsp calls it once and
        /// clears it.
        /// </summary>
        protected SDKLoginBack _loginCallBack = null;

        /// <summary>
        /// Set true by OnLoginRsp and false by OnLogout. GetGameAccount reads member info only
        /// while it is true, which guarantees SetMemberInfo has already run.
        /// </summary>
        public bool LoginStatus = false;

        protected bool _bAlreadyInited = false;

        protected MelveRoFunction _c1wanfunction;


        public MelveRoSDK()
        {
            _c1wanfunction = new MelveRoFunAndroid();
        }

        public string GetSDKName()
        {
            return "melvero";
        }

        /// <summary>
        /// Reports success synchronously on every call, without calling InitSDK on the function
        /// object.
        /// </summary>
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
        /// The user name is used, with a fallback to the uin when the name is null or empty.
        /// Example: userName "" and memberId "77" give AccountName "77". DisplayName is not set
        /// here; the type code is 6.
        /// </summary>
        public void GetGameAccount(ref GameAccount account)
		{
            if (LoginStatus)
            {

                string strDisplayName = _c1wanfunction.GetUserName();
                if (string.IsNullOrEmpty(strDisplayName))
                    strDisplayName = _c1wanfunction.GetUin();

                account.AccountName = strDisplayName;

                account.Temp = false;

                account.nType = 6;

                UnityEngine.Debug.Log("MelveRoSDK " + account.AccountName);

                account.RememberPW = true;
            }
            else
            {
                account.nType = -1;
            }
		}

		public void SetUIState(LoginUI.LoginUIState state)
		{
            UnityEngine.Debug.Log("melvero SetUIState" + state.ToString());

			// All five panels are hidden before one is shown, so a state without a case leaves
			// none visible.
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
			case LoginUI.LoginUIState.AccountList:
                // AccountList opens the switch-account prompt and then returns LoginUI to Login
                // instead of showing the account list panel.
                this.ShowSwitchAccount();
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

        //melvero uin
		public string GetUIN()
		{

            // Reads memberId from the stored member info, so it needs SetMemberInfo to have run.
            return _c1wanfunction.GetUin();

        }

        public void SetMemberInfo(string infoStr)
        {
            
            // The raw login reply is parsed by MelveRoMemberInfo. GetUin, GetUserName and GetSession
            // all read the stored member info, so they need this to have run first.
            MelveRoMemberInfo memberInfo = new MelveRoMemberInfo(infoStr);

            _c1wanfunction.SetMemberInfo(memberInfo);

            UnityEngine.Debug.Log("SetMemberInfo memberInfo " + memberInfo.ToString());

        }


        public void OnLoginRsp(string loginRsp)
        {

            this.SetMemberInfo(loginRsp);


            // Set only after SetMemberInfo, so the callback and the account lookup below can read
            // the new member info.
            this.LoginStatus = true;
            if (_loginCallBack != null)
            {
                if (this.LoginStatus)
                {
                    _loginCallBack(true, string.Empty);
                }
                else
                {
                    _loginCallBack(false, Localization.GetString("preload_retry"));
                }
            }

            if (Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance != null)
            {
                string strDisplayName = string.Empty;
                // This uses the same user-name-then-uin rule as GetGameAccount, so the lookup
                // finds the account whose AccountName that method writes.
                strDisplayName = _c1wanfunction.GetUserName();
                if (string.IsNullOrEmpty(strDisplayName))
                    strDisplayName = _c1wanfunction.GetUin();


                GameAccount account = Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance.AccountManager.GetAccountByName(strDisplayName);
                if (account == null)
                {
                    account = new GameAccount();
                }

                this.GetGameAccount(ref account);

                Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance.AccountManager.CurrentAccount = account;
                
            }

            // Cleared whether or not a callback was pending, so a later reply cannot reach an
            // earlier caller.
            _loginCallBack = null;
        }

        /// <summary>
        /// If already logged in, the callback succeeds at once. Otherwise the service login is
        /// started directly and the callback waits for OnLoginRsp; the login screen is not changed
        /// here.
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
                _c1wanfunction.Login();
            }
        }

		/// <summary>
		/// Marks the account done and successful without a request. The ticket ends as the session
		/// token read from the member info.
		/// </summary>
		public void LoginGameAccount(ref GameAccount account)
		{
            account.State = GameAccount.NetState.Done;
            account.LastResult = GameAccount.NetResult.Success;
            account.Ticket = "1";

            account.Ticket = _c1wanfunction.GetSession();
        }

		public void OnLeaveMemberCenter()
		{
            if (_c1wanfunction.IsLogin())
			{
                
			}
		}

		public void OnLoginGiveup()
		{
            if (_c1wanfunction.IsLogin())
			{
                
			}
		}

		/// <summary>
		/// Starts the service login and then switches LoginUI to Login; LoginUI.Instance must
		/// exist.
		/// </summary>
		public void ShowSDKLogin()
		{
            _c1wanfunction.Login();
			LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
		}

		private void ShowSwitchAccount()
		{
			// Manual hiding is set on the shared box even when the login screen is shown instead
			// of the prompt.
			UIMsgBox msgBox = UIMsgCenter.Instance.MessageBox;
			msgBox.BoxHideType = UIMsgBox.HideType.Manual;
			
			UIMsgBox.ButtonType btnType = UIMsgBox.ButtonType.YESNO;

			if (!LoginStatus)
			{
                this.ShowSDKLogin();
			}
			else
			{
				// The second button is given an empty label.
				string content = string.Empty;
				UIMsgCenter.Instance.MessageBox.Show(
					Localization.GetString("preload_account_default"),
					btnType,
					OnSwitchAcc,
					null,
					Localization.GetString("preload_switchacc"),
					content,
					string.Empty);
			}

		}

		/// <summary>
		/// NO logs out through the function object and leaves LoginStatus as it is. Any other
		/// answer restarts the login through ShowSDKLogin.
		/// </summary>
		private void OnSwitchAcc(UIMsgBox.Result result)
		{
			if (result.ResultID == UIMsgBox.ResultID.NO)
			{
                _c1wanfunction.Logout();
                
            }
			else
			{
                this.ShowSDKLogin();
            }
		}

        public void Logout()
        {
            _c1wanfunction.Logout();

        }

        /// <summary>
        /// Clearing LoginStatus first keeps GetGameAccount from reading member info, so the new
        /// account only gets nType -1. The old current account's New flag is carried over, which
        /// requires CurrentAccount to be set whenever the manager instance exists.
        /// </summary>
        public void OnLogout()
        {
            this.LoginStatus = false;

            GameAccount account = new GameAccount();
            this.GetGameAccount(ref account);
            if (Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance != null)
            {
                account.New = Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance.AccountManager.CurrentAccount.New;

                Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.Instance.AccountManager.CurrentAccount = account;
                
            }

            
        }

    }

    /// <summary>
    /// Login calls MelveRoInterface.MelveRoLoginAndr with true, and IsLogin returns true. GetUin,
    /// GetUserName and GetSession read memberId, userName and token from the member info passed to
    /// SetMemberInfo, so they need it to be non-null.
    /// </summary>
    class MelveRoFunAndroid : MelveRoFunction

    {
        /// <summary>
        /// Replaced on each SetMemberInfo call, so the getters always reflect the latest login
        /// reply.
        /// </summary>
        private MelveRoMemberInfo _memberInfo;

        public void InitSDK(bool bDebug)
        {
        }

        public void Login()
        {
            MelveRoInterface.MelveRoLoginAndr(true);
        }

        public void Logout()
        {
        }

        public bool IsLogin()
        {
            return true;
        }

        public void ReadMemberInfo()
        {
        }

        public void SetMemberInfo(MelveRoMemberInfo memberInfo)
        {
            _memberInfo = memberInfo;
        }

        public string GetUin()
        {
            return _memberInfo.memberId;
        }

        public string GetUserName()
        {
            return _memberInfo.userName;
        }

        public string GetSession()
        {
            return _memberInfo.token;
        }


    }

    /// <summary>
    /// Each method writes a log line. Login and Logout do nothing further, and IsLogin returns
    /// false. The getters read the member info stored by SetMemberInfo, as in the Android
    /// implementation.
    /// </summary>
    class MelveRoFuniOS : MelveRoFunction
    {
        private MelveRoMemberInfo _memberInfo;

        public void InitSDK(bool bDebug)
        {

            UnityEngine.Debug.Log("MelveRoFuniOS InitSDK");

        }

        public void Login()
        {

            UnityEngine.Debug.Log("MelveRoFuniOS Login");

        }

        public void Logout()
        {

            UnityEngine.Debug.Log("MelveRoFuniOS Logout");
        }

        public bool IsLogin()
        {
            
            UnityEngine.Debug.Log("MelveRoFuniOS IsLogin");

            return false;
        }

        public void ReadMemberInfo()
        {

            UnityEngine.Debug.Log("MelveRoFuniOS ReadMemberInfo");

        }

        public void SetMemberInfo(MelveRoMemberInfo memberInfo)
        {
            
            UnityEngine.Debug.Log("MelveRoFuniOS SetMemberInfo");

            _memberInfo = memberInfo;
        }

        public string GetUin()
        {

            UnityEngine.Debug.Log("MelveRoFuniOS GetUin");

            return _memberInfo.memberId;
        }

        public string GetUserName()
        {

            UnityEngine.Debug.Log("MelveRoFuniOS GetUserName");

            return _memberInfo.userName;
        }

        public string GetSession()
        {
            UnityEngine.Debug.Log("MelveRoFuniOS GetSession");

            return _memberInfo.token;
        }


    }

}
