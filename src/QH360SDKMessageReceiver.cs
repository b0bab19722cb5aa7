/*
 * Receives callbacks from the 360 SDK bridge. Token-info strings are kept as a QH360TokenInfo, and
 * user-info strings go to the active QH360SDK as a login response. The first receiver to wake
 * becomes the static Instance, through which TokenInfo can be read. The iOS notification handlers
 * at the end only log or do nothing, whatever the payload.
 */
using Assets.Core.PAL;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

public class QH360SDKMessageReceiver : MonoBehaviour
{
    private QH360TokenInfo _tokenInfo;
    /// <summary>
    /// Set only while empty, so a second receiver leaves the first as Instance; nothing here clears
    /// it.
    /// </summary>
    public static QH360SDKMessageReceiver Instance;

    /// <summary>
    /// Null until a non-empty token string arrives; each later one replaces it.
    /// </summary>
    public QH360TokenInfo TokenInfo
    {
        get { return _tokenInfo; }
    }

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    // Use this for initialization
    private void Start()
    {
    }

    /// <summary>
    /// Null or empty results are ignored, so an earlier token stays in place.
    /// </summary>
    private void QH360SDKsetTokenInfo(string result)
    {
        Debug.Log("360sdk call back TokenInfo");
        if (!string.IsNullOrEmpty(result))
        {
            Debug.Log("360sdk call back TokenInfo");
            _tokenInfo = new QH360TokenInfo(result);
        }
    }

    /// <summary>
    /// Forwarded only when the result is non-empty and the active SDK is a QH360SDK. Otherwise the
    /// text is just logged.
    /// </summary>
    private void QH360SDKsetUserInfo(string result)
    {
        Debug.Log("360sdk call back useinfo");
        Debug.Log(result);
        if (!string.IsNullOrEmpty(result))
        {
            QH360SDK sdk = PlatformAbstractLayer.Instance.SDK as QH360SDK;
            if (sdk != null)
            {
                sdk.OnLoginRsp(result);
                Debug.Log(result);
            }
        }
    }

    private void QH360SDKClear()
    {
       
    }


    #region iOS Notification Methods

    private void kDJPlatformRegResultNotification(string noti)
    {
        Debug.Log("kDJPlatformRegResultNotification");
    }

    private void kDJPlatformLoginResultNotification(string noti)
    {
        Debug.Log("kDJPlatformLoginResultNotification");
    }

    private void kDJPlatformLoginGiveupNotification(string noti)
    {
        QH360SDK sdk = PlatformAbstractLayer.Instance.SDK as QH360SDK;
        if (sdk != null)
        {
        }
        Debug.Log("kDJPlatformLoginGiveupNotification");
    }

    private void kDJPlatformLogotResultNotification(string noti)
    {
        QH360SDK sdk = PlatformAbstractLayer.Instance.SDK as QH360SDK;
        if (sdk != null)
        {
        }
    }

    private void kDJPlatformReadMemberInfoResultNotification(string noti)
    {
        QH360SDK sdk = PlatformAbstractLayer.Instance.SDK as QH360SDK;
        if (sdk != null)
        {
        }
        Debug.Log("kDJPlatformReadMemberInfoResultNotification");
    }

    private void kDJPlatformMemberCenterCloseNotification(string noti)
    {
        QH360SDK sdk = PlatformAbstractLayer.Instance.SDK as QH360SDK;
        if (sdk != null)
        {
        }
        Debug.Log("kDJPlatformMemberCenterCloseNotification");
    }

    private void kDJPlatformPaymentResultNotification(string noti)
    {
    }

    private void kdjPlatformPaymentGiveupNotification(string noti)
    {
        Debug.Log("kdjPlatformPaymentGiveupNotification");
    }

    #endregion
}
