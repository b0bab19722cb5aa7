/*
 * Turns TB SDK callbacks into calls on the active TBSDK, first pulling one value out of the
 * payload with WelnoRio.ParseUrlParaByKey where needed. Update and init results are both read from
 * the "updateResult" key and the login result from "redefineRes". Logout passes nothing on, and
 * leave-platform passes its raw payload. Order and purchase callbacks are only written to the log
 * through UnityNSLogger. When the active SDK is not a TBSDK, every handler just logs.
 */
using UnityEngine;
using Assets.Core.Helper;
using Assets.Core.PAL;
using Assets.GameLogic.GameModules.GameOnlineModule;

public class TBMessageReceiver : MonoBehaviour
{
    public TBMessageReceiver()
    {
    }

    private void Start()
    {
    }

    /// <summary>
    /// Only the updateResult value reaches OnSDKCheckUpdate; the whole notification is logged after
    /// that call.
    /// </summary>
    private void appVersionUpdateDidFinish(string strUpdateNotify)
    {

        TBSDK sdk = PlatformAbstractLayer.Instance.SDK as TBSDK;
        if (sdk != null)
        {
            string updateResult = WelnoRio.ParseUrlParaByKey(strUpdateNotify, "updateResult");
            sdk.OnSDKCheckUpdate(updateResult);
        }

        UnityNSLogger.Log("tb sdk appVersionUpdateDidFinish:" + strUpdateNotify);
    }

    private void initDidFinish(string param)
    {
        UnityNSLogger.Log("initDidFinish " + param);
        TBSDK sdk = PlatformAbstractLayer.Instance.SDK as TBSDK;
        if (sdk != null)
        {
            // Init results are read under the same "updateResult" key as update results.
            string initResult = WelnoRio.ParseUrlParaByKey(param, "updateResult");
            sdk.OnSDKInit(initResult);
        }
    }

    private void loginResult(string param)
    {
        UnityNSLogger.Log("loginResult " + param);
        TBSDK sdk = PlatformAbstractLayer.Instance.SDK as TBSDK;
        if (sdk != null)
        {
            // Only the "redefineRes" value is passed on, not the whole payload.
            string loginRes = WelnoRio.ParseUrlParaByKey(param, "redefineRes");
            sdk.OnLoginRsp(loginRes);
        }
    }
    private void logoutResult(string param)
    {
        UnityNSLogger.Log("logoutResult " + param);
        TBSDK sdk = PlatformAbstractLayer.Instance.SDK as TBSDK;
        if (sdk != null)
        {
            sdk.OnLogout();
        }
    }
    private void leavePlatform(string param)
    {
        UnityNSLogger.Log("leavePlatform " + param);
        TBSDK sdk = PlatformAbstractLayer.Instance.SDK as TBSDK;
        if (sdk != null)
        {
            // Unlike the other handlers, the raw, unparsed parameter is passed on.
            sdk.OnLeavePlatform(param);
        }
    }
    private void checkOrderSuccess(string param)
    {
        UnityNSLogger.Log("checkOrderSuccess " + param);
    }

    private void checkOrderFail(string param)
    {
        UnityNSLogger.Log("checkOrderFail " + param);
    }

    private void TBBuyGoodsDidCancelByUser(string param)
    {
        UnityNSLogger.Log("TBBuyGoodsDidCancelByUser " + param);
    }

    private void TBBuyGoodsDidStartRechargeWithOrder(string param)
    {
        UnityNSLogger.Log("TBBuyGoodsDidStartRechargeWithOrder " + param);
    }

    private void TBBuyGoodsDidFailedWithOrder(string param)
    {
        UnityNSLogger.Log("TBBuyGoodsDidFailedWithOrder " + param);
    }

    private void TBBuyGoodsDidSuccessWithOrder(string param)
    {
        UnityNSLogger.Log("TBBuyGoodsDidSuccessWithOrder " + param);
    }
}
