/*
 * Receives Wandoujia SDK result messages, grouped into login, logout and payment results, and logs
 * each with its payload. Only two reach the game: LOGINSUCCESS gives its payload to the active
 * WandoujiaSDK as a login response, and LOGOUTSUCCESS calls its OnLogout. Failures, cancels,
 * errors and every payment result stop at the log, so the SDK object never hears of them. No
 * handler is called within this class, so the method names have to match the incoming message
 * names.
 */
using UnityEngine;
using Assets.Core.PAL;

public class WandoujiaMessageReceiver : MonoBehaviour
{
    public WandoujiaMessageReceiver()
    {
    }
    // Use this for initialization
    void Start()
    {

    }
    #region 登录系列对应回调

    private void LOGINSUCCESS(string param)
    {
        Debug.Log("LOGINSUCCESS " + param);
        // The cast yields null when another SDK is active, and then the message is only logged.
        WandoujiaSDK sdk = PlatformAbstractLayer.Instance.SDK as WandoujiaSDK;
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
    #endregion

    #region 登出系列对应回调
    private void LOGOUTSUCCESS(string param)
    {
        Debug.Log("LOGOUTSUCCESS " + param);
        // Same check as for login; a logout while another SDK is active is only logged.
        WandoujiaSDK sdk = PlatformAbstractLayer.Instance.SDK as WandoujiaSDK;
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
    #endregion

    #region  充值系列对应回调
    private void PAYSUCCESS(string param)
    {
        Debug.Log("PAYSUCCESS " + param);    //充值成功
    }

    private void PAYCANCEL(string param)
    {
        Debug.Log("PAYCANCEL " + param);    //取消充值
    }

    private void PAYFAIL(string param)
    {
        Debug.Log("PAYFAIL " + param);    //充值失败
    }

    private void PAYACTIONEXECUTED(string param)
    {
        Debug.Log("PAYACTIONEXECUTED " + param);
    }

    private void PAYERROR(string param)
    {
        Debug.Log("PAYERROR " + param);   //充值失败，错误信息
    }
    #endregion
}
