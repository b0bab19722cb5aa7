/*
 * Maps MelveRo platform notifications, received as string messages, onto MelveRoSDK. Login result,
 * login give-up, logout result, member-info read and member-center close each call the matching
 * adapter method. The login result and member info pass the raw notification string along. The
 * error, registration and payment notifications are only logged, without their payload.
 * PlatformAbstractLayer's constructor installs a MelveRoSDK, so with that adapter these casts
 * succeed and the handlers forward.
 */
using UnityEngine;
using Assets.Core.PAL;

public class MelveRoMessageReceiver : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// The notification text is not logged here, so the error details are not recorded anywhere.
    /// </summary>
    private void kDJPlatformErrorNotification(string noti)
    {
        Debug.Log("kDJPlatformErrorNotification");
    }

    private void kDJPlatformRegResultNotification(string noti)
    {
        Debug.Log("kDJPlatformRegResultNotification");
    }

    /// <summary>
    /// The adapter runs before the log call, so the log line appears only after OnLoginRsp returns
    /// normally.
    /// </summary>
    private void kDJPlatformLoginResultNotification(string noti)
    {
        MelveRoSDK sdk = PlatformAbstractLayer.Instance.SDK as MelveRoSDK;
        if (sdk != null)
        {
            sdk.OnLoginRsp(noti);
        }
        Debug.Log("kDJPlatformLoginResultNotification");
    }

    private void kDJPlatformLoginGiveupNotification(string noti)
    {
        MelveRoSDK sdk = PlatformAbstractLayer.Instance.SDK as MelveRoSDK;
        if (sdk != null)
        {
            sdk.OnLoginGiveup();
        }
        Debug.Log("kDJPlatformLoginGiveupNotification");
    }

    /// <summary>
    /// The handler name, spelled Logot, is the message key it answers to.
    /// </summary>
    private void kDJPlatformLogotResultNotification(string noti)
    {
        MelveRoSDK sdk = PlatformAbstractLayer.Instance.SDK as MelveRoSDK;
        if (sdk != null)
        {
            sdk.OnLogout();
        }
        Debug.Log("kDJPlatformLogotResultNotification");
    }

    /// <summary>
    /// The whole notification string is stored as member info; this class does no parsing.
    /// </summary>
    private void kDJPlatformReadMemberInfoResultNotification(string noti)
    {
        MelveRoSDK sdk = PlatformAbstractLayer.Instance.SDK as MelveRoSDK;
        if (sdk != null)
        {
            sdk.SetMemberInfo(noti);
        }
        Debug.Log("kDJPlatformReadMemberInfoResultNotification");
    }

    private void kDJPlatformMemberCenterCloseNotification(string noti)
    {
        MelveRoSDK sdk = PlatformAbstractLayer.Instance.SDK as MelveRoSDK;
        if (sdk != null)
        {
            sdk.OnLeaveMemberCenter();
        }
        Debug.Log("kDJPlatformMemberCenterCloseNotification");
    }

    /// <summary>
    /// Payment results change no state here; the outcome is neither parsed nor forwarded.
    /// </summary>
    private void kDJPlatformPaymentResultNotification(string noti)
    {
        Debug.Log("kDJPlatformPaymentResultNotification");
    }

    /// <summary>
    /// Its name starts with lowercase kdj, unlike its neighbours; the exact spelling is what must
    /// match the incoming message.
    /// </summary>
    private void kdjPlatformPaymentGiveupNotification(string noti)
    {
        Debug.Log("kdjPlatformPaymentGiveupNotification");
    }
}
