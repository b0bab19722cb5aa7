/*
 * Makes server selection a state: on entry it asks the online module's server manager for the
 * server list. Otherwise it only logs entering and leaving, and overlap, resume and update do
 * nothing.
 */
namespace Assets.GameLogic.GameStates
{
    using Assets.Core;
    using Assets.GameLogic.GameModules.GameOnlineModule;
    using UnityEngine;

    public class AccountLoginState : IState
    {
        public bool IsState(string name)
        {
            return (name == this.Name());
        }

        public void OnEnter()
        {
            Debug.Log("Account login state entered.");
            // This runs on every entry, so entering the state again requests the list again.
            Assets.Core.Module<GameOnlineManager>.Instance.ServerManager.RequestServerList();
        }

        public void OnExit()
        {
            Debug.Log("Account login state exited");
        }

        public void OnOverlap()
        {
        }

        public void OnResume()
        {
        }

        public string Name()
        {
            return "AccountLoginState";
        }

        public void Update()
        {
        }
    }
}
