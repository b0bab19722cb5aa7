/*
 * Receives Downjoy callbacks as string messages and passes login and logout results to the active
 * SDK adapter. LOGINSUCCESS and LOGOUTSUCCESS go to DownjoySDK.OnLoginRsp and DownjoySDK.OnLogout.
 * A separate platform login-result notification goes to MelveRoSDK.OnLoginRsp, so one receiver
 * serves two adapter types. The remaining login, logout and payment handlers only log their event
 * name and payload. Each forwarding handler reads PlatformAbstractLayer.Instance.SDK on every
 * call.
 */
using UnityEngine;
using Assets.Core.PAL;

public class DownjoyMessageReceiver : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// The log line comes after forwarding, so it is skipped if OnLoginRsp throws, and it omits the
    /// payload.
    /// </summary>
    private void kDJPlatformLoginResultNotification(string noti)
    {
        // This handler casts to MelveRoSDK, not DownjoySDK, so it acts only when MelveRoSDK is the
        // active adapter.
        MelveRoSDK sdk = PlatformAbstractLayer.Instance.SDK as MelveRoSDK;
        if (sdk != null)
        {
            sdk.OnLoginRsp(noti);
        }
        Debug.Log("kDJPlatformLoginResultNotification");
    }

    private void LOGINSUCCESS(string param)
    {
        Debug.Log("LOGINSUCCESS " + param);
    
        // A null cast means a non-Downjoy adapter is active, and the payload stays only in the
        // log.
        DownjoySDK sdk = PlatformAbstractLayer.Instance.SDK as DownjoySDK;
        if (sdk != null)
        {
            sdk.OnLoginRsp(param);
        }
    }

    private void LOGINFAIL(string param)
    {
        Debug.Log("LOGINFAIL " + param);
    }

    private void LOGINCANCEL(string param)
    {
        Debug.Log("LOGINCANCEL " + param);
    }

    private void LOGINACTIONEXECUTED(string param)
    {
        Debug.Log("LOGINACTIONEXECUTED " + param);
    }

    private void LOGINERROR(string param)
    {
        Debug.Log("LOGINERROR " + param);
    }

    private void LOGOUTSUCCESS(string param)
    {
        Debug.Log("LOGOUTSUCCESS " + param);

        // Only this success case ends the session in the adapter; failure and error outcomes leave
        // it untouched.
        DownjoySDK sdk = PlatformAbstractLayer.Instance.SDK as DownjoySDK;
        if (sdk != null)
        {
            sdk.OnLogout();
        }
    }

    private void LOGOUTFAIL(string param)
    {
        Debug.Log("LOGOUTFAIL " + param);
    }

    private void LOGOUTACTIONEXECUTED(string param)
    {
        Debug.Log("LOGOUTACTIONEXECUTED " + param);
    }

    private void LOGOUTERROR(string param)
    {
        Debug.Log("LOGOUTERROR " + param);
    }

    private void PAYSUCCESS(string param)
    {
        Debug.Log("PAYSUCCESS " + param);
    }

    private void PAYCANCEL(string param)
    {
        Debug.Log("PAYCANCEL " + param);
    }

    private void PAYFAIL(string param)
    {
        Debug.Log("PAYFAIL " + param);
    }

    private void PAYACTIONEXECUTED(string param)
    {
        Debug.Log("PAYACTIONEXECUTED " + param);
    }

    private void PAYERROR(string param)
    {
        Debug.Log("PAYERROR " + param);
    }
}
