/*
 * Routes login callbacks from two SDKs. The Sina callback goes to the active SINASDK and the
 * NearMe success callback to the active OPPOSDK, each only when that SDK type is the one in use.
 * The failure and payment callbacks do no more than log.
 */
using Assets.Core.PAL;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

public class SINASDKMessageReceiver : MonoBehaviour
{
    public SINASDKMessageReceiver()
    {
    }

    private void onSinaLoginCallback(string userInfo)
    {
        Debug.Log("sina-callback");
        SINASDK sdk = PlatformAbstractLayer.Instance.SDK as SINASDK;
        if (sdk != null)
        {
            sdk.OnLoginRsp(userInfo);
            Debug.Log("userInfo" + userInfo);
        }
    }

    private void onNearMeGetUserInfoFailureCallback()
    {
    }

    private void onNearMeGetUserInfoOKCallback(string userInfo)
    {
        Debug.Log("oppologin-callback");
        OPPOSDK sdk = PlatformAbstractLayer.Instance.SDK as OPPOSDK;
        if (sdk != null)
        {
            sdk.OnLoginRsp(userInfo);
            Debug.Log("userInfo" + userInfo);
        }
    }

    private void onSinaPaymentCallback()
    {
        Debug.Log("onNearMePaymentCallback");
    }
}
