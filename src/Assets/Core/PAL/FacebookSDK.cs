/*
 * Connects the game's login flow to the Facebook Unity SDK (FB). Init passes PostInit and
 * OnHideUnity to FB.Init. PostInit reports success and, if a Facebook session already exists, runs
 * OnLogin straight away. OnLogin turns FB.UserId into the current GameAccount, and
 * LoginGameAccount later sends FB.AccessToken as the ticket. LoginSDKAccount either confirms an
 * existing session or opens the Facebook login and reports its outcome.
 */
using System.Text;
using Assets;
using Assets.Core;
using Assets.Core.Helper;
using Assets.Core.Network;
using Assets.Core.PAL;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

namespace Assets.Core.PAL
{
    public class FacebookSDK : SDKInterface
    {
        private SDKInitCallBack _initcallback = null;

        public FacebookSDK()
        {
            Debug.Log("Facebook");
        }

        /// <summary>
        /// Handed to FB.Init as the handler FB calls when the game view is hidden or shown again.
        /// </summary>
        void OnHideUnity(bool isGameShown)
        {
            if (!isGameShown)
            {
                Time.timeScale = 0;   // Pause the game - we will need to hide
            }
            else
            {
                Time.timeScale = 1;   // Resume the game - we're getting focus again
            }
        }

        public void Init(SDKInitCallBack initcallback)
        {
            _initcallback = initcallback;
            FB.Init(PostInit, OnHideUnity, null);
        }

        /// <summary>
        /// Runs once FB.Init completes. The init callback fires before OnLogin, so callers see
        /// initialization finished before any account change.
        /// </summary>
        void PostInit()
        {
            _initcallback(true, string.Empty);
            if (FB.IsLoggedIn)
            {
                OnLogin(null);
            }
            else
            {
                Debug.LogWarning("Facebook Start Login");
            }
        }

        /// <summary>
        /// The result argument is not read. The account comes entirely from FB.UserId, so this
        /// relies on FB already reporting a logged-in user.
        /// </summary>
        void OnLogin(FBResult result)
        {
            Debug.LogWarning("FaLogin");
            Debug.LogWarning("Facebook Acc Name: " + FB.UserId);
            string accName = FB.UserId;
            GameAccount account = GameOnlineManager.Instance.AccountManager.GetAccountByName(accName);
            if (account == null)
            {
                account = new GameAccount();
            }
            this.GetGameAccount(ref account);
            GameOnlineManager.Instance.AccountManager.CurrentAccount = account;
            if (StateManager.Instance.ContainState("InGameState"))
            {
                GameOnlineManager.Instance.NotifyLoginOut("nd91sdk_loginstatuschange", true);
            }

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
        /// Fills the account from FB.UserId on every call. There is no not-logged-in branch that
        /// sets nType to -1.
        /// </summary>
        public void GetGameAccount(ref GameAccount account)
        {
            Debug.LogWarning("Facebook Acc Name: " + FB.UserId);
            account.AccountName = FB.UserId;
            account.Temp = false;
            account.nType = 2;
            Debug.Log("Facebook " + account.AccountName);
            account.RememberPW = true;
        }

        public void SetUIState(LoginUI.LoginUIState state)
        {
            Debug.Log("nd91 SetUIState" + state.ToString());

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
            // Returns the device identifier from WelnoRio, not the Facebook user id.
            return WelnoRio.deviceUniqueIdentifier;
        }

        public void LoginGameAccount(ref GameAccount account)
        {
            account.State = GameAccount.NetState.Done;
            account.LastResult = GameAccount.NetResult.Success;
            account.Ticket = FB.AccessToken;
        }

        public void ShowSDKLogin()
        {
        }

        public void LoginSDKAccount(SDKLoginBack loginCallBack)
        {
            // With a live session the callback is answered without calling OnLogin, because
            // OnLogin already ran when PostInit or an earlier login found that session.
            if (FB.IsLoggedIn)
            {
                loginCallBack(true, string.Empty);
                return;
            }
            FB.Login("", delegate(FBResult result)
            {
                // Success is judged by FB.IsLoggedIn after the call, not by the result object. On
                // failure the message is result.Error when present, and an empty string otherwise.
                bool ok = FB.IsLoggedIn;
                if (ok) OnLogin(result);
                loginCallBack(ok, ok ? string.Empty : (result != null && result.Error != null ? result.Error : string.Empty));
            });
        }

        public byte[] GetTicketBytes(string ticket)
        {
            // Encoding.Default is the runtime's default encoding, so the byte form of the ticket
            // follows the platform setting.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(ticket);
            return bytes;
        }
    }
}
