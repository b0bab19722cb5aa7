/*
 * Routes CW platform callbacks, received as string messages, to the active SDK adapter when they
 * affect the session. Login success passes the untouched payload to CWSDK.OnLoginRsp, and logout
 * success calls CWSDK.OnLogout. All the other login, logout and payment handlers just record their
 * event name and payload in the Unity log. Each forwarding handler reads
 * PlatformAbstractLayer.Instance.SDK at call time and skips the call unless it is a CWSDK.
 */
using UnityEngine;
using Assets.Core.PAL;

public class CWMessageReceiver : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    private void LOGINSUCCESS(string param)
    {
        Debug.Log("LOGINSUCCESS " + param);
        // A null result here means another adapter is active, and the message is ignored apart
        // from the log line.
        CWSDK sdk = PlatformAbstractLayer.Instance.SDK as CWSDK;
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

        // The logout payload is not passed on; CWSDK.OnLogout takes no arguments.
        CWSDK sdk = PlatformAbstractLayer.Instance.SDK as CWSDK;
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
