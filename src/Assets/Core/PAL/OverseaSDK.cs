/*
 * SDKInterface for builds without an external login service. Init, pre-login UI and SDK login
 * report success synchronously, the UIN is the device identifier from WelnoRio, and game login is
 * done by the account itself. The AccountList state opens a dialog: NO returns to the main login
 * panel, and any other answer switches to the AccountLogin panel through ShowSDKLogin.
 */
using UnityEngine;
using LoginUIState = LoginUI.LoginUIState;

namespace Assets.Core.PAL
{
	public class OverseaSDK : SDKInterface
	{
		public OverseaSDK ()
		{
		}
		SDKInitCallBack _initcallback;
		#region SDKInterface implementation

		public void Init (SDKInitCallBack initcallback)
		{
			_initcallback=initcallback;
			_initcallback (true, string.Empty);
		}

		public string GetSDKName ()
		{
			return "oversea";
		}

		public void PreLoginUI (SDKPreLoginUICallBack callback)
		{
			callback (true, string.Empty);
		}

		public void GetGameAccount (ref GameAccount account)
		{
			// Only nType is set, to 0; the other account fields are left unchanged.
			account.nType = 0;
		}

		public void SetUIState (LoginUIState state)
		{
            Debug.Log("Oversea SetUIState" + state.ToString());
            LoginUI.Instance.MainLogin.ShowUI(false);
            LoginUI.Instance.ServerList.ShowUI(false);
            LoginUI.Instance.AccountList.ShowUI(false);
            LoginUI.Instance.AccountLogin.ShowUI(false);
            LoginUI.Instance.LoginState.ShowUI(false);
            switch (state)
            {
                case LoginUIState.Login:
                    LoginUI.Instance.MainLogin.ShowUI(true);
                    break;
                case LoginUIState.ServerList:
                    LoginUI.Instance.ServerList.ShowUI(true);
                    break;
                case LoginUIState.AccountList:
                    // AccountList shows no panel directly; the dialog's answer picks the next
                    // state.
                    ShowSwitchAccount();
                    break;
                case LoginUIState.AccountLogin:
                    LoginUI.Instance.AccountLogin.ShowUI(true);
                    break;
                case LoginUIState.ShowState:

                    LoginUI.Instance.LoginState.ShowUI(true);
                    break;
                default:
                    break;
            }
        }

		public string GetUIN ()
		{
	        // Uses the device identifier as the UIN.
	        return Assets.Core.Helper.WelnoRio.deviceUniqueIdentifier;
		}

		public void LoginGameAccount (ref GameAccount account)
		{
			// Login goes through the game's own account logic.
			account.LoginAccount();
		}

		public void LoginSDKAccount (SDKLoginBack loginCallBack)
		{
			loginCallBack (true, string.Empty);
		}

		public byte[] GetTicketBytes (string ticket)
		{
			// Encoding.Default depends on the runtime's default encoding.
			byte[] bytes = System.Text.Encoding.Default.GetBytes (ticket);
			return bytes;
		}
		#endregion

		public void ShowSDKLogin ()
		{
            
			// Without a LoginUI instance the request is only logged.
			if (LoginUI.Instance != null)
			{
                Debug.Log("LoginUI.Instance not null");
                LoginUI.Instance.SetUIState(LoginUIState.AccountLogin);
			}
			else
			{
                Debug.Log("LoginUI.Instance null");
			}
		}
		private void ShowSwitchAccount ()
		{
			UIMsgCenter.Instance.MessageBox.BoxHideType = UIMsgBox.HideType.Manual;
			UIMsgBox.ButtonType btn = UIMsgBox.ButtonType.YESNO;
			// The second button uses the "cancle" localisation key as it stands.
			UIMsgCenter.Instance.MessageBox.Show (Localization.GetString ("preload_account_default"),
			       btn, OnSwitchAcc, null, Localization.GetString ("preload_switchacc"), Localization.GetString ("cancle"), string.Empty);
		}
		private void OnSwitchAcc (UIMsgBox.Result result)
		{
			// Any answer other than NO opens the account-login panel.
			if (result.ResultID == UIMsgBox.ResultID.NO) {
				LoginUI.Instance.SetUIState (LoginUIState.Login);
			} else {
				ShowSDKLogin ();
			}
		}
	}
}
