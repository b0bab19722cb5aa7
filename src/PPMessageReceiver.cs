/*
 * Receives named notifications for the PP platform, passes login, password-update and log-off
 * events to the active PPSDK, and logs every notification. Each handler casts
 * PlatformAbstractLayer.Instance.SDK with "as", so when another SDK is active the cast yields null
 * and only the log line runs. Bill, exchange and view-close notifications are only logged.
 */
using Assets.Core.PAL;
using UnityEngine;

public class PPMessageReceiver : MonoBehaviour {
    public PPMessageReceiver() {
    }

    private void Start() {
    }

    private void Update() {
    }

    /// <summary>
    /// The notification text goes to OnLoginRsp unchanged; parsing is left to the SDK.
    /// </summary>
    private void PPClientLoginNotificationStr(string noti) {
        PPSDK sdk = PlatformAbstractLayer.Instance.SDK as PPSDK;
        if (sdk != null) {
            sdk.OnLoginRsp(noti);
        }
        Debug.Log("PPSDK PPClientLoginNotificationStr: " + noti);
    }

    /// <summary>
    /// Same path as the string variant: the text reaches OnLoginRsp unchanged, with no hex
    /// conversion here.
    /// </summary>
    private void PPClientLoginNotificationHex(string noti) {
        PPSDK sdk = PlatformAbstractLayer.Instance.SDK as PPSDK;
        if (sdk != null) {
            sdk.OnLoginRsp(noti);
        }
        Debug.Log("PPSDK PPClientLoginNotificationHex: " + noti);
    }

    /// <summary>
    /// The notification text is only logged; OnUpdatePass receives nothing from it.
    /// </summary>
    private void ppVerifyingUpdatePassCallBack(string noti) {
        PPSDK sdk = PlatformAbstractLayer.Instance.SDK as PPSDK;
        if (sdk != null) {
            sdk.OnUpdatePass();
        }
        Debug.Log("PPSDK ppVerifyingUpdatePassCallBack: " + noti);
    }

    private void PPClientLogOffNotification(string noti) {
        PPSDK sdk = PlatformAbstractLayer.Instance.SDK as PPSDK;
        if (sdk != null) {
            sdk.OnLogOff();
        }
        Debug.Log("PPSDK PPClientLogOffNotification: " + noti);
    }

    private void PPClientPostBillNoListNotification(string noti) {
        Debug.Log("PPSDK PPClientPostBillNoListNotification: " + noti);
    }

    private void PPClientExchangeNotification(string noti) {
        Debug.Log("PPSDK PPClientExchangeNotification: " + noti);
    }

    private void PPClientClosePageViewNotification(string noti) {
        PPSDK sdk = PlatformAbstractLayer.Instance.SDK as PPSDK;
        if (sdk != null) {
        }
        Debug.Log("PPSDK PPClientClosePageVIewNotification: " + noti);
    }

    private void PPClientCloseWebViewNotification(string noti) {
        Debug.Log("PPSDK PPClientCloseWebViewNotification: " + noti);
    }
}
