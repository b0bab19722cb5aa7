/*
 * Receives OPPO NearMe SDK callbacks. On a successful user-info fetch, the user info string goes
 * to OPPOSDK.OnLoginRsp, which completes login. A payment callback shows a localized success or
 * failure notice depending on its result string. The other callbacks do nothing or only log.
 */
using Assets.Core.PAL;
using UnityEngine;

public class OPPOSDKMessageReceiver : MonoBehaviour {

    public OPPOSDKMessageReceiver()
    {
    }

    private void onNearMeLoginCallback(string userInfo)
    {
    }

    private void onNearMeGetUserInfoFailureCallback()
    {

    }

    /// <summary>
    /// Login completes on this user-info callback, not on onNearMeLoginCallback above.
    /// </summary>
    private void onNearMeGetUserInfoOKCallback(string userInfo)
    {
        Debug.Log("oppologin-callback");
        OPPOSDK sdk = PlatformAbstractLayer.Instance.SDK as OPPOSDK;
        if (sdk != null)
        {
            sdk.OnLoginRsp(userInfo);
            Debug.Log("userInfo"+userInfo);
        }
    }

    private void onNearMePaymentCallback(string result)
    {
        Debug.Log("onNearMePaymentCallback");
        // The match is exact and case-sensitive, so "True" or "1" takes the failure branch.
        if (result.Equals("true"))
        {
            // The notice is the only effect here; no purchase state or adapter method is updated.
            UIMsgCenter.Notify(Localization.GetString("buy_success"), false);
        }
        else
        {
            UIMsgCenter.Notify(Localization.GetString("buy_false"), false);
        }
    }

    private void onNearMeShowChargeCallback()
    {
        Debug.Log("onNearMeShowChargeCallback");
    }
}
