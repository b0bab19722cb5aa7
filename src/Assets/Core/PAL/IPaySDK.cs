/*
 * Adapter whose steps all succeed at once without any external login: Init, PreLoginUI and
 * LoginSDKAccount report success to their callbacks immediately. The user is identified by the
 * device id from WelnoRio, and LoginGameAccount leaves the actual login to
 * GameAccount.LoginAccount.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.GameOnlineModule;

namespace Assets.Core.PAL
{
   public class IPaySDK : SDKInterface
    {
        private SDKInitCallBack _initcallback = null;

        public IPaySDK()
        {

        }

        public void Init(SDKInitCallBack initcallback)
        {
            _initcallback = initcallback;
            _initcallback(true, string.Empty);
        }

        public string GetSDKName()
        {
            return "iapppay";
        }

        public void PreLoginUI(SDKPreLoginUICallBack callback)
        {
            callback(true, string.Empty);
        }

        /// <summary>
        /// Only nType is set here; the account's name fields are left untouched.
        /// </summary>
        public void GetGameAccount(ref GameAccount account)
        {
            account.nType = 0;
        }

        public void SetUIState(LoginUI.LoginUIState state)
        {
            Debug.Log("nd91 SetUIState" + state.ToString());

            // Hides all five panels, then shows the one matching the state. Unlike some other
            // adapters, AccountList here shows the account list panel.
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
            }

        }

        public string GetUIN()
        {
            return WelnoRio.deviceUniqueIdentifier;
        }

        public void LoginGameAccount(ref GameAccount account)
        {
            // Delegates the whole login to the account object instead of marking it done here.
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
            // Uses the runtime's default encoding, so the resulting bytes depend on the platform
            // setting.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(ticket);
            return bytes;
        }
    }
}
