/*
 * Bridges 91 SDK notifications to Nd91SDK. Most handlers pull a named URL-style parameter out of
 * the message with WelnoRio.ParseUrlParaByKey and pass only that value on: updateResult for the
 * version check and redefineRes for login and leaving the platform. Init completion and session
 * expiry carry no data forward. Unity's pause callback is also relayed, and a low-memory message
 * sets a static flag in WelnoRio regardless of the adapter.
 */
using UnityEngine;
using Assets.Core.PAL;
using Assets.Core.Helper;

public class NdMessageReceiver : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Parsing happens only when the adapter is an Nd91SDK; otherwise just the raw notification is
    /// logged.
    /// </summary>
    void appVersionUpdateDidFinish(string strUpdateNotify)
    {
        Nd91SDK sdk = PlatformAbstractLayer.Instance.SDK as Nd91SDK;
        if (sdk != null)
        {
            string result = WelnoRio.ParseUrlParaByKey(strUpdateNotify, "updateResult");
            sdk.OnSDKCheckUpdate(result);
        }
        Debug.Log("91 sdk appVersionUpdateDidFinish:" + strUpdateNotify);
    }

    void kNdCPLoginNotification(string strLoginNotiy)
    {
        Nd91SDK sdk = PlatformAbstractLayer.Instance.SDK as Nd91SDK;
        if (sdk != null)
        {
            string redefineRes = WelnoRio.ParseUrlParaByKey(strLoginNotiy, "redefineRes");
            sdk.OnLoginRsp(redefineRes);
        }
        Debug.Log("91 sdk login:" + strLoginNotiy);
    }

    /// <summary>
    /// The payload is ignored; the adapter always receives the fixed string "ok".
    /// </summary>
    void kNdCPInitDidFinishNotification(string strInitNotify)
    {
        Nd91SDK sdk = PlatformAbstractLayer.Instance.SDK as Nd91SDK;
        if (sdk != null)
        {
            sdk.OnSDKInit("ok");
        }
        Debug.Log("91 sdk kNdCPInitDidFinishNotification:");
    }

    void kNdCPLeavePlatformNotification(string strLeavePlatform)
    {
        Nd91SDK sdk = PlatformAbstractLayer.Instance.SDK as Nd91SDK;
        if (sdk != null)
        {
            string redefineRes = WelnoRio.ParseUrlParaByKey(strLeavePlatform, "redefineRes");
            sdk.OnLeavePlatform(redefineRes);
        }
        Debug.Log("91 sdk kNdCPLeavePlatformNotification:");
    }

    /// <summary>
    /// Session expiry carries no details; the adapter only learns that it happened.
    /// </summary>
    void kNdCPSessionInvalidNotification(string strResult)
    {
        Nd91SDK sdk = PlatformAbstractLayer.Instance.SDK as Nd91SDK;
        if (sdk != null)
        {
            sdk.OnSessionInvalid();
        }
        Debug.Log("91 sdk kNdCPSessionInvalidNotification:");
    }

    /// <summary>
    /// Sets a shared static flag whether or not any adapter is active; nothing in this class clears
    /// it.
    /// </summary>
    void LowMemoryWarning(string strResult)
    {
        WelnoRio.LowMemWaring = true;
        Debug.Log(" LowMemoryWarning:");
    }

    /// <summary>
    /// Unity calls this with true when the app pauses and false when it resumes, and both are
    /// passed on.
    /// </summary>
    void OnApplicationPause(bool bPause)
    {
        Debug.Log(" OnApplicationPause:" + bPause);
        Nd91SDK sdk = PlatformAbstractLayer.Instance.SDK as Nd91SDK;
        if (sdk != null)
        {
            sdk.OnApplicationPause(bPause);
        }
    }
}
