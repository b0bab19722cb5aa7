/*
 * Runs the login screen as a state. Entering starts loading the LoginUI scene and listens for
 * scene loads, and once LoginUI finishes loading it pushes AccountLoginState on top. Exiting
 * resets the teaching layer, destroys the LoginUI scene and stops listening.
 */
namespace Assets.GameLogic.GameStates
{
    using Assets.Core;
    using Assets.Core.Helper;
    using UnityEngine;

    public class LoginState : IState
    {
        public static bool bShowAccountLogin = false;

        private void OnSceneLoaded(string sceneName)
        {
            if (sceneName == "LoginUI")
            {
                StateManager.Instance.PushState("AccountLoginState");
            }
        }

        public void OnEnter()
        {
            Debug.Log("Login state entered.");
            Core.SceneManager.Instance.LoadUIScene(LoginUISceneName);
            Core.SceneManager.Instance.SceneLoadedEvent += new Core.SceneManager.SceneLoadedEventHandler(this.OnSceneLoaded);
        }

        public void OnExit()
        {
            Debug.Log("Login state exited.");
            // Only GameException is caught and logged here; any other exception from these calls
            // still leaves OnExit.
            try
            {
                Teaching.SetLayer(false);
                Core.SceneManager.Instance.DestroyUIScene("LoginUI");
                Core.SceneManager.Instance.SceneLoadedEvent -= new Core.SceneManager.SceneLoadedEventHandler(this.OnSceneLoaded);
            }
            catch (GameException exception)
            {
                Debug.LogError("Error in login state leaving: " + exception.Message);
            }
        }

        public void OnOverlap()
        {
        }

        public void OnResume()
        {
        }

        public string Name()
        {
            return "LoginState";
        }

        public bool IsState(string name)
        {
            return (name == this.Name());
        }

        public void Update()
        {
        }

        /// <summary>
        /// Must match the literal "LoginUI" in OnSceneLoaded and OnExit, because those compare and
        /// destroy by that string rather than through this property.
        /// </summary>
        public static string LoginUISceneName
        {
            get
            {
                return "LoginUI";
            }
        }
    }
}
