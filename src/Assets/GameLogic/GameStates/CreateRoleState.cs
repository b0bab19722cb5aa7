/*
 * Runs the character-creation state: on entry it loads the Login scene and swaps the login UI for
 * the role-creation UI, and on exit it removes that UI again.
 */
using Assets.Core;
using UnityEngine;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;

namespace Assets.GameLogic.GameStates
{
    public class CreateRoleState : IState
    {
        public CreateRoleState()
        {}

        public string Name()
        {
            return "CreateRoleState";
        }

        public bool IsState(string name)
        {
            return name == Name();
        }

        public void OnEnter()
        {
            Debug.Log("CreateRoleState entered.");
			
            Application.LoadLevel("Login");

            // LoginUI is destroyed before CreateRoleUI is loaded, so the two UI scenes are swapped
            // rather than stacked.
            SceneManager.Instance.DestroyUIScene("LoginUI");
            SceneManager.Instance.LoadUIScene("CreateRoleUI");
        }
        public void Update()
        {}

        public void OnExit()
        {
            Debug.Log("CreateRoleState exited");
			SceneManager.Instance.DestroyUIScene("CreateRoleUI");
        }

        public void OnOverlap()
        {}

        public void OnResume()
        {}
    }
}
