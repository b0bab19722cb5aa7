/*
 * Receives Anzhi platform callbacks as string messages and passes the two that change session
 * state to the active SDK adapter. Login success hands its payload to AnzhiSDK.OnLoginRsp, and
 * logout success calls AnzhiSDK.OnLogout. Every other handler only writes its event name and
 * payload to the Unity log. The forwarding handlers fetch the adapter from
 * PlatformAbstractLayer.Instance on each call and do nothing when it is not an AnzhiSDK.
 */
using UnityEngine;
using Assets.Core.PAL;

/// <summary>
/// If these handlers are reached through Unity's SendMessage, the method name is the lookup key, so
/// renaming one silently stops that event from arriving.
/// </summary>
public class AnzhiMessageReceiver : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    private void LOGINSUCCESS(string param)
    {
        Debug.Log("LOGINSUCCESS " + param);
        // The raw payload goes to OnLoginRsp unparsed, so its format is whatever AnzhiSDK reads
        // from it.
        AnzhiSDK sdk = PlatformAbstractLayer.Instance.SDK as AnzhiSDK;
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

        // The as cast yields null for any other adapter type, so the logout is dropped instead of
        // throwing.
        AnzhiSDK sdk = PlatformAbstractLayer.Instance.SDK as AnzhiSDK;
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
