/*
 * Takes Baidu platform callbacks delivered as string messages and sends the session-changing ones
 * to the current SDK adapter. A successful login passes the raw payload to BaiduSDK.OnLoginRsp. A
 * successful logout calls BaiduSDK.OnLogout. The failure, cancel, error and payment handlers only
 * log the event name and payload. The adapter is looked up from PlatformAbstractLayer.Instance on
 * each call, and a non-Baidu adapter makes the forwarding a no-op.
 */
using UnityEngine;
using Assets.Core.PAL;

public class BaiduMessageReceiver : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    private void LOGINSUCCESS(string param)
    {
        Debug.Log("LOGINSUCCESS " + param);
        // If the adapter is not a BaiduSDK, the cast gives null and the login payload is only
        // logged.
        BaiduSDK sdk = PlatformAbstractLayer.Instance.SDK as BaiduSDK;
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

        // OnLogout receives no data, so the logout payload appears only in the log line above.
        BaiduSDK sdk = PlatformAbstractLayer.Instance.SDK as BaiduSDK;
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
