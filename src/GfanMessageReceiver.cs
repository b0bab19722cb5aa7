/*
 * Receives Gfan callbacks as string messages and writes each event name with its payload to the
 * Unity log. Only login success reaches the SDK adapter: its raw payload goes to
 * GfanSDK.OnLoginRsp when PlatformAbstractLayer.Instance.SDK is a GfanSDK. The login-failure,
 * registration, payment, pay-confirmation and charge handlers each look up the adapter the same
 * way but pass nothing to it.
 */
using UnityEngine;
using Assets.Core.PAL;

public class GfanMessageReceiver : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// The payload reaches OnLoginRsp unparsed; any other adapter type leaves it logged and
    /// otherwise unhandled.
    /// </summary>
    private void LOGINSUCCESS(string param)
    {
        Debug.Log("LOGINSUCCESS " + param);
        GfanSDK sdk = PlatformAbstractLayer.Instance.SDK as GfanSDK;
        if (sdk != null)
        {
            sdk.OnLoginRsp(param);
        }
    }

    /// <summary>
    /// From here on, the handlers change no adapter or game state; their only effect is the log
    /// entry, so a failed login leaves the session as it was.
    /// </summary>
    private void LOGINFAIL(string param)
    {
        Debug.Log("LOGINFAIL " + param);
        GfanSDK sdk = PlatformAbstractLayer.Instance.SDK as GfanSDK;
        if (sdk != null)
        {
        }
    }

    private void REGISTSUCCESS(string param)
    {
        Debug.Log("REGISTSUCCESS " + param);
        GfanSDK sdk = PlatformAbstractLayer.Instance.SDK as GfanSDK;
        if (sdk != null)
        {
        }
    }

    private void REGISTFAIL(string param)
    {
        Debug.Log("REGISTFAIL " + param);
        GfanSDK sdk = PlatformAbstractLayer.Instance.SDK as GfanSDK;
        if (sdk != null)
        {
        }
    }

    /// <summary>
    /// Payment and charge outcomes are told apart only by the message name; the payload is logged
    /// and not examined.
    /// </summary>
    private void PAYSUCCESS(string param)
    {
        Debug.Log("PAYSUCCESS " + param);
        GfanSDK sdk = PlatformAbstractLayer.Instance.SDK as GfanSDK;
        if (sdk != null)
        {
        }
    }

    private void PAYFAIL(string param)
    {
        Debug.Log("PAYFAIL " + param);
        GfanSDK sdk = PlatformAbstractLayer.Instance.SDK as GfanSDK;
        if (sdk != null)
        {
        }
    }

    private void CONFIRMPAYEXIST(string param)
    {
        Debug.Log("CONFIRMPAYEXIST " + param);
        GfanSDK sdk = PlatformAbstractLayer.Instance.SDK as GfanSDK;
        if (sdk != null)
        {
        }
    }

    private void CONFIRMPAYNOTEXIST(string param)
    {
        Debug.Log("CONFIRMPAYNOTEXIST " + param);
        GfanSDK sdk = PlatformAbstractLayer.Instance.SDK as GfanSDK;
        if (sdk != null)
        {
        }
    }

    private void CHARGESUCCESS(string param)
    {
        Debug.Log("CHARGESUCCESS " + param);
        GfanSDK sdk = PlatformAbstractLayer.Instance.SDK as GfanSDK;
        if (sdk != null)
        {
        }
    }

    private void CHARGEFAIL(string param)
    {
        Debug.Log("CHARGEFAIL " + param);
        GfanSDK sdk = PlatformAbstractLayer.Instance.SDK as GfanSDK;
        if (sdk != null)
        {
        }
    }
}
