// Stand-in for the MelveRo SDK's native Android bridge (the Java plugin behind MelveRoFunAndroid and IAP):
// no native dialog exists here. Asked to sign in while the game's login screen is up, its dialog is the game's
// own account form (LoginUI's AccountLogin panel: register or log in at the game's account service), shown the
// frame after, as a native dialog opens over the screen. Otherwise (at start) it signs in at once the account
// typed at the login screen (the one the game keeps as its recent account), or a guest member of this device
// when none was typed yet. Pay always ends unpaid. It answers as the native side does: a UnitySendMessage to the
// receiver object by name, with the SDK's "key=value&..." text.
using System;
using UnityEngine;

public static class MelveRoInterface
{
    /// <summary>The game's login screen (the root of the LoginUI scene) and the panel state that is its account form.</summary>
    const string LoginScreenObject = "LoginUI", AccountFormState = "LoginUI+LoginUIState, Assembly-CSharp";

    /// <summary>Opens the account form one frame after the sign-in was asked for, then goes away.</summary>
    class SignInDialog : MonoBehaviour
    {
        public GameObject LoginScreen;

        void Update()
        {
            if (LoginScreen != null)
                LoginScreen.SendMessage("SetUIState", Enum.Parse(Type.GetType(AccountFormState), "AccountLogin"), SendMessageOptions.DontRequireReceiver);
            Destroy(gameObject);
        }
    }

    /// <summary>The scene object holding MelveRoMessageReceiver, as the plugin is configured to name it.</summary>
    public const string ReceiverObject = "MelveRoMessageReceiver";

    // The game's own account store keeps the name last typed and signed in at the login screen here.
    const string TypedAccountKey = "GameAccount.Recent";
    const string GuestKey = "MelveRo.guest";

    public static void MelveRoLoginAndr(bool showLoginUI)
    {
        GameObject loginScreen = GameObject.Find(LoginScreenObject);
        if (showLoginUI && loginScreen != null)
        {
            new GameObject("MelveRo sign-in dialog").AddComponent<SignInDialog>().LoginScreen = loginScreen;
            return;
        }
        string userName = PlayerPrefs.GetString(TypedAccountKey, string.Empty);
        string memberId = userName;
        if (memberId.Length == 0)
        {
            memberId = PlayerPrefs.GetString(GuestKey, string.Empty);
            if (memberId.Length == 0)
            {
                memberId = "guest" + Guid.NewGuid().ToString("N").Substring(0, 10);
                PlayerPrefs.SetString(GuestKey, memberId);
                PlayerPrefs.Save();
            }
        }
        Debug.Log("MelveRo native: signed in " + memberId);
        Answer("kDJPlatformLoginResultNotification", "code=0&msg=success&userName=" + userName + "&nickName=" + userName
            + "&memberId=" + memberId + "&token=melvero-" + memberId + "&enterType=" + (showLoginUI ? "1" : "0"));
    }

    public static void MelveRoPayAndr(string serverID)
    {
        Debug.Log("MelveRo native: pay on server " + serverID + " not made");
        Answer("kdjPlatformPaymentGiveupNotification", "code=1&msg=cancel&serverId=" + serverID);
    }

    static void Answer(string method, string message)
    {
        GameObject receiver = GameObject.Find(ReceiverObject);
        if (receiver == null)
        {
            Debug.LogWarning("MelveRo native: no " + ReceiverObject + " object for " + method);
            return;
        }
        receiver.SendMessage(method, message, SendMessageOptions.DontRequireReceiver);
    }
}
