/*
 * Implements SDKInterface for a vendor login SDK through OPPOSDKAndroid and the static
 * OPPOSDKInterface. Init reports success at once. Login is asynchronous: LoginSDKAccount stores
 * the callback and starts the SDK login, and OnLoginRsp later parses the response into member
 * info, marks the user logged in, calls back and updates the game's current account. The UIN and
 * session ticket are read from that member info, so GetUIN, GetGameAccount and LoginGameAccount
 * depend on a login response having arrived. OnLogout resets the state.
 */
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;
using LoginUIState = LoginUI.LoginUIState;

namespace Assets.Core.PAL
{
	public class OPPOSDK : SDKInterface
	{
		protected SDKInitCallBack _initCallBack;
		protected SDKLoginBack _loginCallBack;
		public bool LoginStatus;
		protected bool _bAlreadyInited;
		protected OPPOSDKFunction _oppoSDKFunction;

		public OPPOSDK ()
		{
			_oppoSDKFunction = new OPPOSDKAndroid ();
		}

		public string GetSDKName ()
		{
			return "OPPOSDK";
		}

		public void Init (SDKInitCallBack initcallback)
		{
			_initCallBack = initcallback;
			// Starts the SDK only once, but always reports success synchronously without waiting
			// for it.
			if (!_bAlreadyInited) {
				_oppoSDKFunction.InitSDK (false);
				_bAlreadyInited = true;
			}
			_initCallBack (true, string.Empty);
		}

		public void PreLoginUI (SDKPreLoginUICallBack callback)
		{
		}

		public void GetGameAccount (ref GameAccount account)
		{
			// Logged in: name is the UIN and nType is 11. Otherwise only nType becomes -1.
			if (LoginStatus) {
				string strAccount = GetUIN ();
				account.AccountName = strAccount;
				account.Temp = false;
				account.nType = 11;
				Debug.Log ("oppoSDK " + account.AccountName);
				account.RememberPW = true;
			} else {
				account.nType = -1;
			}
		}

		public string GetUIN ()
		{
			return _oppoSDKFunction.GetUin ();
		}

		public OPPOSDKUserInfo GetInfo ()
		{
			return _oppoSDKFunction.ReadMemberInfo ();
		}

		public void SetMemberInfo (string infoStr)
		{	
			// The raw response string is parsed into the four member fields before being stored in
			// the bridge.
			OPPOSDKUserInfo memberInfo = new OPPOSDKUserInfo (infoStr);
			_oppoSDKFunction.SetMemberInfo (memberInfo);
			Debug.Log ("opposdkSetMemberInfo infoStr " + infoStr + " memberInfo " + memberInfo.ToString ());
		}

		public void SetUIState (LoginUIState state)
		{
			Debug.Log ("oppoSDK SetUIState" + state.ToString ());
			LoginUI.Instance.MainLogin.ShowUI (false);
			LoginUI.Instance.ServerList.ShowUI (false);
			LoginUI.Instance.AccountList.ShowUI (false);
			LoginUI.Instance.AccountLogin.ShowUI (false);
			LoginUI.Instance.LoginState.ShowUI (false);
			switch (state) {
			case LoginUIState.Login:
				LoginUI.Instance.MainLogin.ShowUI (true);
				break;
			case LoginUIState.ServerList:
				LoginUI.Instance.ServerList.ShowUI (true);
				break;
			case LoginUIState.AccountList:
				// AccountList goes through ShowSDKLogin, which opens the SDK's account switch and
				// returns the UI to Login.
				ShowSDKLogin ();
				break;
			case LoginUIState.AccountLogin:
				LoginUI.Instance.AccountLogin.ShowUI (true);
				break;
			case LoginUIState.ShowState:

				LoginUI.Instance.LoginState.ShowUI (true);
				break;
			default:
				break;
			}
		}

		public void ShowSDKLogin ()
		{
			OPPOSDKInterface.OPPOSwitchAccount ();
			LoginUI.Instance.SetUIState (LoginUIState.Login);
		}

		public void LoginSDKAccount (SDKLoginBack loginCallBack)
		{
			_loginCallBack = loginCallBack;
			// Already logged in: answers at once and clears the callback. Otherwise the callback
			// waits for OnLoginRsp.
			if (LoginStatus) {
				if (_loginCallBack != null)
					_loginCallBack (true, string.Empty);
				_loginCallBack = null;
			} else {
				_oppoSDKFunction.Login ();
			}
		}

		public void LoginGameAccount (ref GameAccount account)
		{
			account.State = GameAccount.NetState.Done;
			account.LastResult = GameAccount.NetResult.Success;
			account.Ticket = "1";
			// The ticket is the tokenKey from the stored member info.
			account.Ticket = _oppoSDKFunction.GetSession ();
		}

		public void OnLoginRsp (string loginRsp)
		{
			// Every response is treated as a successful login. Fields the parse could not fill
			// stay null.
			SetMemberInfo (loginRsp);
			LoginStatus = true;
			if (_loginCallBack != null) {
				if (LoginStatus) {
					_loginCallBack (true, string.Empty);
				} else {
					_loginCallBack (false, Localization.GetString ("preload_retry"));
				}
			}

			//将帐号添加到游戏中
			if (GameOnlineManager.Instance != null) {
				//游戏已开启时触发
				string strAccount = string.Empty;
				// strAccount is empty at this point, so the lookup name is always the UIN.
				if (string.IsNullOrEmpty (strAccount)) {
					strAccount = _oppoSDKFunction.GetUin ();
				}
				GameAccount account = GameOnlineManager.Instance.AccountManager.GetAccountByName (strAccount);
				if (account == null)
					account = new GameAccount ();
				GetGameAccount (ref account);
				GameOnlineManager.Instance.AccountManager.CurrentAccount = account;
			}

			_loginCallBack = null;
		}

		private void ShowSwitchAccount ()
		{
			UIMsgCenter.Instance.MessageBox.BoxHideType = UIMsgBox.HideType.Manual;
			UIMsgBox.ButtonType btn = UIMsgBox.ButtonType.YESNO;
			// Logged out: opens the SDK switch. Logged in: shows a dialog where YES switches the
			// account.
			if (!LoginStatus) {
				ShowSDKLogin ();
			} else {
				UIMsgCenter.Instance.MessageBox.Show (
					Localization.GetString ("preload_account_default"),
					btn, OnSwitchAcc, null,
					Localization.GetString ("preload_switchacc"),
					Localization.GetString ("preload_logout"), string.Empty);
			}
		}

		private void OnSwitchAcc (UIMsgBox.Result result)
		{
			if (result.ResultID == UIMsgBox.ResultID.YES) {
				OPPOSDKInterface.OPPOSwitchAccount ();
			}
		}

		public void Logout ()
		{
			// Asks the SDK to quit; the game-side reset happens in OnLogout.
			_oppoSDKFunction.Logout ();
		}

		public void OnLogout ()
		{
			// Resets login state, keeping the New flag of the previous current account.
			LoginStatus = false;
			GameAccount account = new GameAccount ();
			GetGameAccount (ref account);
			if (GameOnlineManager.Instance != null) {
				account.New = GameOnlineManager.Instance.AccountManager.CurrentAccount.New;
				GameOnlineManager.Instance.AccountManager.CurrentAccount = account;
			}
		}
	}
}
