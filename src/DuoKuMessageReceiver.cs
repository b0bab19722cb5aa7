/*
 * Receives DuoKu callbacks as string messages. It forwards login success to DuoKuSDK.OnLoginRsp
 * and a logout notice to DuoKuSDK.OnLogout through the adapter held by
 * PlatformAbstractLayer.Instance. The cancel and charge-center callbacks are only logged.
 */
using UnityEngine;
using Assets.Core.PAL;

public class DuoKuMessageReceiver : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    private void LOGINSUCCESS(string param)
    {
        Debug.Log("LOGINSUCCESS " + param);
        DuoKuSDK sdk = PlatformAbstractLayer.Instance.SDK as DuoKuSDK;
        if (sdk != null)
        {
            sdk.OnLoginRsp(param);
        }
    }

    private void LOGINCANCEL(string param)
    {
        Debug.Log("LOGINCANCEL " + param);
    }

    private void EXITCHARGECENTERCHECK(string param)
    {
        Debug.Log("EXITCHARGECENTERCHECK " + param);
    }

    private void EXITCHARGECENTERCANCEL(string param)
    {
        Debug.Log("EXITCHARGECENTERCANCEL " + param);
    }

    /// <summary>
    /// Logout arrives as LOGOUTNOTIFY here, not LOGOUTSUCCESS, and it ends the adapter session
    /// whatever the payload holds.
    /// </summary>
    private void LOGOUTNOTIFY(string param)
    {
        Debug.Log("LOGOUTNOTIFY " + param);

        DuoKuSDK sdk = PlatformAbstractLayer.Instance.SDK as DuoKuSDK;
        if (sdk != null)
        {
            sdk.OnLogout();
        }
    }
}
