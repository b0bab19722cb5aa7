/*
 * Handles Dianjin platform callbacks that arrive as string messages and forwards the
 * session-changing ones to the current SDK adapter. On login success the payload goes unchanged to
 * DianjinSDK.OnLoginRsp. On logout success DianjinSDK.OnLogout is called. The failure, cancel,
 * error and payment callbacks are written to the Unity log with their payload and go no further.
 * The adapter is fetched from PlatformAbstractLayer.Instance on each call.
 */
using UnityEngine;
using Assets.Core.PAL;

public class DianjinMessageReceiver : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    private void LOGINSUCCESS(string param)
    {
        Debug.Log("LOGINSUCCESS " + param);
        // The as cast returns null for a non-Dianjin adapter, so nothing is forwarded and no
        // exception is raised.
        DianjinSDK sdk = PlatformAbstractLayer.Instance.SDK as DianjinSDK;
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

        // Only the success case ends the session; LOGOUTFAIL and LOGOUTERROR below leave adapter
        // state as it was.
        DianjinSDK sdk = PlatformAbstractLayer.Instance.SDK as DianjinSDK;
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
