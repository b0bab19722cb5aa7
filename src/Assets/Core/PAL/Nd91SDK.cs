/*
 * Adapts the platform login service to the game's SDKInterface by driving the Android bridge
 * created in the constructor. It receives results back as string callbacks (OnSDKInit, OnLoginRsp,
 * OnSDKCheckUpdate, OnLeavePlatform, OnSessionInvalid). Init and LoginSDKAccount store the game's
 * callback and start a service call, and the matching On method invokes that callback later. The
 * login result is kept in LoginStatus and _bGuest, which GetGameAccount turns into account fields
 * and which the account-list UI branch uses to choose between registering, logging in or offering
 * a switch. Constructing an object also makes it the static Instance.
 */
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;
using LoginUIState = LoginUI.LoginUIState;

namespace Assets.Core.PAL
{
	public class Nd91SDK : SDKInterface
	{
		/// <summary>
		/// Held from Init until OnSDKInit or OnSDKCheckUpdate reports; the failure paths drop it.
		/// </summary>
		protected SDKInitCallBack _initCallBack;
		/// <summary>
		/// Held from LoginSDKAccount until OnLoginRsp, which clears it after every response.
		/// </summary>
		protected SDKLoginBack _loginCallBack;
		public static Nd91SDK Instance;
		/// <summary>
		/// When set, a successful init first runs the update check, and the init callback waits for
		/// OnSDKCheckUpdate.
		/// </summary>
		public bool _bNeedCheckUpdate;
		public bool LoginStatus;
		protected bool _bAlreadyInited;
		/// <summary>
		/// Starts as true, so before any login response the user counts as a guest.
		/// </summary>
		protected bool _bGuest = true;

		protected ND91Function _nd91function;

		public Nd91SDK ()
		{
			// The Android bridge is chosen here regardless of platform.
			_nd91function = new ND91FunAndroid ();
			Instance = this;
		}

		/// <summary>
		/// OnLeavePlatform compares the incoming state string against NOT_LOGIN.
		/// </summary>
		public static string ND_LOGIN_STATE_NOT_LOGIN = "0";
		public static string ND_LOGIN_STATE_GUEST_LOGIN = "1";
		public static string ND_LOGIN_STATE_NORMAL_LOGIN = "2";

		public string GetSDKName ()
		{
			return "nd91";
		}

		public bool Guest { get { return _bGuest; } set { _bGuest = value; } }

		public void Init (SDKInitCallBack initcallback)
		{
			_initCallBack = initcallback;
			// The first call starts the service and waits for OnSDKInit. Later calls report
			// straight away through OnSDKInit("ok"), using the callback just stored.
			if (!_bAlreadyInited) {
				_nd91function.InitSDK (false);
				_bAlreadyInited = true;
			} else {
				OnSDKInit ("ok");
			}
		}

		public void PreLoginUI (SDKPreLoginUICallBack callback)
		{
		}

		public void GetGameAccount (ref GameAccount account)
		{
			// Not logged in: only nType becomes -1 and the other fields keep their values. Guest:
			// empty name, temporary and new, nType -1. User: nickname (or UIN if the nickname is
			// empty), nType 4.
			if (LoginStatus) {
				if (Guest) {
					account.AccountName = string.Empty;
					account.Temp = true;
					account.New = true;
					account.nType = -1;
				} else {
					StringInfo strUin;
					strUin = new StringInfo ();
					_nd91function.U3dNdGetNickname (ref strUin);
					// An empty or null nickname falls back to the UIN, reusing the same
					// StringInfo.
					if (strUin.stringValue == string.Empty || strUin.stringValue == null) {
						_nd91function.U3dNdGetUin (ref strUin);
					}
					account.AccountName = strUin.stringValue;
					account.Temp = false;
					account.nType = 4;
					Debug.Log ("ND91SDK " + account.AccountName);
					account.RememberPW = true;
				}
			} else {
				account.nType = -1;
			}
		}

		public void SetUIState (LoginUIState state)
		{
			Debug.Log ("nd91 SetUIState" + state.ToString ());
			// Hides all five login panels before the switch shows at most one of them.
			LoginUI.Instance.MainLogin.ShowUI (false);
			LoginUI.Instance.ServerList.ShowUI (false);
			LoginUI.Instance.AccountList.ShowUI (false);
			LoginUI.Instance.AccountLogin.ShowUI (false);
			LoginUI.Instance.LoginState.ShowUI (false);
			switch (state) {
			case LoginUIState.Login:
				if (RechargeShopItem.bNeedRegist) {
				}
				LoginUI.Instance.MainLogin.ShowUI (true);
				break;
			case LoginUIState.ServerList:
				LoginUI.Instance.ServerList.ShowUI (true);
				break;
			case LoginUIState.AccountList:
				// AccountList shows no panel directly; ShowSwitchAccount decides what happens
				// next.
				ShowSwitchAccount ();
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

		public string GetUIN ()
		{
			StringInfo strInfo;
			strInfo = new StringInfo ();
			_nd91function.U3dNdGetUin (ref strInfo);
			return strInfo.stringValue;
		}

		public void OnSDKInit (string strInitState)
		{
			// On "ok" with an update check pending, the callback is deferred to OnSDKCheckUpdate.
			// The flag is cleared so the check runs only once. Any other state reports failure
			// with the retry text and drops the callback.
			if (strInitState == "ok") {
				if (_bNeedCheckUpdate) {
					_nd91function.CheckUpdate ();
					_bNeedCheckUpdate = false;
				} else {
					if (_initCallBack != null) {
						_initCallBack (true, string.Empty);
					}
				}
			} else {
				_initCallBack (false, Localization.GetString ("preload_retry"));
				_initCallBack = null;
			}
		}

		public void OnLoginRsp (string loginRsp)
		{
			Debug.Log ("ND91SDK OnLoginRsp:" + loginRsp);
			// "guestOK"/"guestLogin" mean a guest is logged in. "userOK"/"guestReg" mean a full
			// user is logged in. Every other response means logged out and not a guest.
			if (loginRsp == "guestOK"||loginRsp=="guestLogin") {
				_bGuest = true;
				LoginStatus = true;
			} else if (loginRsp == "userOK" || loginRsp == "guestReg") {
				_bGuest = false;
				LoginStatus = true;
			} else if (loginRsp == "guestUnLogin") {
				_bGuest = false;
				LoginStatus = false;
			} else {
				_bGuest = false;
				LoginStatus = false;
			}

			// A logged-in non-guest clears the shop's registration flag.
			if (LoginStatus && !_bGuest) {
				RechargeShopItem.bNeedRegist = false;
			}

			if (_loginCallBack != null) {
				if (LoginStatus) {
					_loginCallBack.Invoke (true, string.Empty);
				} else {
					_loginCallBack.Invoke (false, Localization.GetString ("preload_retry"));
				}
			}

			//将帐号添加到游戏中
			if (GameOnlineManager.Instance != null) {
				//游戏已开启时触发
				string strAccount = string.Empty;
				// When the game is running, reuses any stored account with the nickname (or UIN)
				// as its name, or else a new one. GetGameAccount then fills it in and it becomes
				// the current account.
				StringInfo strUin;
				strUin = new StringInfo ();
				_nd91function.U3dNdGetNickname (ref strUin);
				if (strUin.stringValue == string.Empty || strUin.stringValue == null) {
					_nd91function.U3dNdGetUin (ref strUin);
				}
				strAccount = strUin.stringValue;
				GameAccount account = GameOnlineManager.Instance.AccountManager.GetAccountByName (strAccount);
				if (account == null)
					account = new GameAccount ();
				GetGameAccount (ref account);
				GameOnlineManager.Instance.AccountManager.CurrentAccount = account;

				// If the game is already in InGameState, the game is told that the login status
				// changed.
				if (StateManager.Instance.ContainState ("InGameState")) {
					GameOnlineManager.Instance.NotifyLoginOut ("nd91sdk_loginstatuschange", true);
				}
			}

			_loginCallBack = null;
		}

		public void OnSDKCheckUpdate (string strState)
		{
			// The state string is parsed as an int and cast to NdCommplatform; a non-numeric
			// string makes int.Parse throw FormatException.
			NdCommplatform state = (NdCommplatform)int.Parse (strState);
			switch (state) {
			// A forced update stops start-up with a failure.
			case NdCommplatform.UPDATESTATUS_FORCES_LOADING:
				{
					_initCallBack (false, Localization.GetString ("preload_retry"));
					_initCallBack = null;
					break;
				}
			// These outcomes let start-up continue as a success.
			case NdCommplatform.UPDATESTATUS_NONE:
			case NdCommplatform.UPDATESTATUS_UNMOUNTED_SDCARD:
			case NdCommplatform.UPDATESTATUS_CANCEL_UPDATE:
			case NdCommplatform.UPDATESTATUS_CHECK_FAILURE:
			case NdCommplatform.UPDATESTATUS_RECOMMEND_LOADING:
				{
					if (_initCallBack != null) {
						_initCallBack (true, string.Empty);
					}
					break;
				}
			default:
				if (_initCallBack != null) {
					_initCallBack (false, Localization.GetString ("preload_retry"));
				}
				_initCallBack = null;
				break;
			}
		}

		private void ShowSwitchAccount ()
		{
			UIMsgCenter.Instance.MessageBox.BoxHideType = UIMsgBox.HideType.Manual;
			UIMsgBox.ButtonType btn = UIMsgBox.ButtonType.YESNO;
			// Guest: opens custom registration. Logged out: starts the SDK login. Both then return
			// to the Login UI. Logged in: shows a Switch/Logout dialog answered in OnSwitchAcc.
			if (_bGuest) {
				_nd91function.CustomRegist ();
				LoginUI.Instance.SetUIState (LoginUIState.Login);
			} else {
				if (!LoginStatus) {
					_nd91function.Login ();
					LoginUI.Instance.SetUIState (LoginUIState.Login);
				} else {
					UIMsgCenter.Instance.MessageBox.Show (
						Localization.GetString ("preload_account"),
						btn, OnSwitchAcc, null,
						Localization.GetString ("preload_switchacc"),
						Localization.GetString ("preload_logout"), string.Empty);
				}
			}
		}

		private void OnSwitchAcc (UIMsgBox.Result result)
		{
			// YES opens the SDK account list; any other answer logs out and starts a fresh login.
			// Either way the UI returns to Login.
			if (result.ResultID == UIMsgBox.ResultID.YES) {
				_nd91function.EnterAccountList ();
			} else {
				_nd91function.Logout ();
				_nd91function.Login ();
			}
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
				_nd91function.Login ();
			}
		}

		public void LoginGameAccount (ref GameAccount account)
		{
			account.State = GameAccount.NetState.Done;
			account.LastResult = GameAccount.NetResult.Success;
			// The placeholder ticket "1" is replaced at once by the session string.
			account.Ticket = "1";
			StringInfo info;
			info = new StringInfo ();
			_nd91function.U3dNdGetSession (ref info);
			account.Ticket = info.stringValue;
		}

		public void OnLeavePlatform (string curState)
		{	
			Debug.Log ("Nd91SDK OnLeavePlatform:" + curState);
			// Leaving the platform UI while not logged in reopens the login.
			if (ND_LOGIN_STATE_NOT_LOGIN == curState)
				_nd91function.Login ();
		}

		public void ShowSDKLogin ()
		{
			_nd91function.Login ();
		}

		public void OnSessionInvalid ()
		{
			// Clearing LoginStatus first makes GetGameAccount only set nType to -1 on the fresh
			// account. The New flag is carried over from the previous current account before the
			// game is notified.
			_nd91function.Logout ();
			LoginStatus = false;
			GameAccount account = new GameAccount ();
			GetGameAccount (ref account);
			if (GameOnlineManager.Instance != null) {
				account.New = GameOnlineManager.Instance.AccountManager.CurrentAccount.New;
				GameOnlineManager.Instance.AccountManager.CurrentAccount = account;
				//游戏已开启时触发
				GameOnlineManager.Instance.NotifyLoginOut ("preload_session_invalid", true);
			}

		}

		public void OnApplicationPause (bool bPause)
		{
			// Shows the service's pause screen on resume (bPause false), not on pause.
			if (!bPause) {
				_nd91function.ShowPause ();
			}
		}

		public byte[] GetTicketBytes (string ticket)
		{
			// Encoding.Default depends on the runtime's default encoding.
			byte[] bytes = System.Text.Encoding.Default.GetBytes (ticket);
			return bytes;
		}

	}
}
