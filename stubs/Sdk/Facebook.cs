// Stand-in for the Facebook SDK for Unity (FB, FBResult, Facebook.IFacebook, FB.CompiledFacebookLoader,
// Facebook.IOSFacebook, Facebook.FBComponentFactory, FB.Login): Init runs and reports back, nothing reaches a
// network, and sign-in is never granted here (IsLoggedIn stays false, UserId and AccessToken empty).
using Facebook;
using UnityEngine;

namespace Facebook
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isGameShown);
    public delegate void FacebookDelegate(FBResult result);

    /// <summary>The platform side FB hands its calls to.</summary>
    public interface IFacebook
    {
        void Init(InitDelegate onInitComplete, string authResponse, HideUnityDelegate hideUnityDelegate);
        bool IsLoggedIn { get; }
        string UserId { get; }
        string AccessToken { get; }
    }

    /// <summary>The iOS side; with no native plugin behind it, no user is ever signed in.</summary>
    public class IOSFacebook : MonoBehaviour, IFacebook
    {
        public bool IsInitialized { get; private set; }
        public string AuthResponse { get; private set; }
        public HideUnityDelegate OnHideUnity { get; private set; }
        public bool IsLoggedIn { get { return false; } }
        public string UserId { get { return ""; } }
        public string AccessToken { get { return ""; } }

        public void Init(InitDelegate onInitComplete, string authResponse, HideUnityDelegate hideUnityDelegate)
        {
            AuthResponse = authResponse;
            OnHideUnity = hideUnityDelegate;
            IsInitialized = true;
            Debug.Log("Facebook stand-in: Init (no native plugin; not signed in)");
            if (onInitComplete != null) onInitComplete();
        }
    }

    /// <summary>Keeps the SDK's components on one lasting object, made on first use.</summary>
    public static class FBComponentFactory
    {
        public const string gameObjectName = "UnityFacebookSDKPlugin";
        private static GameObject facebookGameObject;

        public static T GetComponent<T>() where T : MonoBehaviour
        {
            if (facebookGameObject == null)
            {
                facebookGameObject = new GameObject(gameObjectName);
                Object.DontDestroyOnLoad(facebookGameObject);
            }
            T component = facebookGameObject.GetComponent<T>();
            if (component == null) component = facebookGameObject.AddComponent<T>();
            return component;
        }
    }
}

public class FBResult
{
    public FBResult(string text, string error = null) { Text = text; Error = error; }
    public string Text { get; private set; }
    public string Error { get; private set; }
}

public static class FB
{
    private static IFacebook facebook;

    /// <summary>A loader supplies the platform side when it starts (see the game's IOSFacebookLoader).</summary>
    public abstract class CompiledFacebookLoader : MonoBehaviour
    {
        protected abstract IFacebook fb { get; }

        void Start()
        {
            facebook = fb;
            Destroy(this);
        }
    }

    public static bool IsLoggedIn { get { return facebook != null && facebook.IsLoggedIn; } }
    public static string UserId { get { return facebook != null ? facebook.UserId : ""; } }
    public static string AccessToken { get { return facebook != null ? facebook.AccessToken : ""; } }

    public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
    {
        if (facebook == null) facebook = FBComponentFactory.GetComponent<IOSFacebook>();
        facebook.Init(onInitComplete, authResponse, onHideUnity);
    }

    /// <summary>Sign-in is never granted here: the callback always gets an error.</summary>
    public static void Login(string scope, FacebookDelegate callback)
    {
        if (callback != null) callback(new FBResult("", "Facebook stand-in: sign-in is not available"));
    }
}
