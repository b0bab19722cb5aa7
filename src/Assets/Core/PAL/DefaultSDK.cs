/*
 * Stands in for an external account service. Init, PreLoginUI and LoginSDKAccount report success
 * to their callbacks synchronously, the UIN is the device identifier from WelnoRio, and
 * LoginGameAccount hands the account to its own LoginAccount method.
 */
using System.Text;

namespace Assets.Core.PAL
{
    public class DefaultSDK : SDKInterface
    {

        private SDKInitCallBack _initcallback;
		
		public DefaultSDK()
		{
		}

        public void Init(SDKInitCallBack initcallback)
        {
            _initcallback = initcallback;

            _initcallback(true, string.Empty);
		}


        public string GetSDKName()
        {
            return "common";
        }

        public void PreLoginUI(SDKPreLoginUICallBack callback)
        {
            callback(true, string.Empty);
        }

		/// <summary>
		/// Only the type code is set, to 0; names and ticket are left as the caller's object holds
		/// them.
		/// </summary>
		public void GetGameAccount(ref GameAccount account)
		{
			account.nType = 0;
		}

		public void SetUIState(LoginUI.LoginUIState state)
		{
            UnityEngine.Debug.Log("nd91 SetUIState" + state.ToString());

			// All five panels are hidden, then the one matching the state is shown. In this class,
			// AccountList shows the account list panel directly.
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
                LoginUI.Instance.AccountList.ShowUI(true);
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
			return Assets.Core.Helper.WelnoRio.deviceUniqueIdentifier;
		}
        public void LoginGameAccount(ref GameAccount account)
        {
            account.LoginAccount();
        }

        public void ShowSDKLogin()
		{
		}

		public void LoginSDKAccount(SDKLoginBack loginCallBack)
		{
            loginCallBack(true, string.Empty);
		}

        public byte[] GetTicketBytes(string ticket)
        {
            // Encoding.Default depends on the runtime and system, so non-ASCII tickets can produce
            // different bytes on different machines.
            byte[] sessionTicket = System.Text.Encoding.Default.GetBytes(ticket);

            return sessionTicket;
        }
    }
}
