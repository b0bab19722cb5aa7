/*
 * Holds the single process-wide platform layer and forwards login, account and UI-state requests
 * to one SDKInterface adapter. The instance is built in a static field initializer, and the
 * private constructor prevents any other instance. That constructor always installs a MelveRoSDK
 * as the adapter. Callers use Instance and either the forwarding methods or the SDK property,
 * which the message receivers cast to their own adapter type.
 */
using Assets.Core.Helper;

namespace Assets.Core.PAL
{
    public class PlatformAbstractLayer
    {
        private SDKInterface _sdkInterface;

        private PlatformAbstractLayer()
        {
            // The field is private and assigned only here, so the adapter for the whole run is
            // this MelveRoSDK.
            _sdkInterface = new MelveRoSDK();
        }

        /// <summary>
        /// Built once during type initialization, before the first access, so the adapter exists
        /// before any forwarding call.
        /// </summary>
        public static PlatformAbstractLayer Instance = new PlatformAbstractLayer();

        public SDKInterface SDK { get { return _sdkInterface; } }

        public void Init(SDKInitCallBack initcallback)
        {
            if (_sdkInterface != null)
            {
                _sdkInterface.Init(initcallback);
            }
        }

        public void PreLoginUI(SDKPreLoginUICallBack callback)
        {
            if (_sdkInterface != null)
            {
                _sdkInterface.PreLoginUI(callback);
            }
        }

        public void BeforeShowLoginUI()
        {
        }

        public void SetUIState(LoginUI.LoginUIState state)
        {
            if (_sdkInterface != null)
            {
                _sdkInterface.SetUIState(state);
            }
        }

        public string GetSDKName()
        {
            return _sdkInterface.GetSDKName();
        }

        /// <summary>
        /// The ref parameter lets the adapter fill in or replace the caller's account variable
        /// directly.
        /// </summary>
        public void GetGameAccount(ref GameAccount account)
        {
            _sdkInterface.GetGameAccount(ref account);
        }

        public void LoginGameAccount(ref GameAccount account)
        {
            _sdkInterface.LoginGameAccount(ref account);
        }

        public string GetUIN()
        {
            return _sdkInterface.GetUIN();
        }

        public void ShowSDKLogin()
        {
            _sdkInterface.ShowSDKLogin();
        }

        public void LoginSDKAccount(SDKLoginBack loginCallBack)
        {
            _sdkInterface.LoginSDKAccount(loginCallBack);
        }
    }
}
