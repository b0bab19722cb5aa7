/*
 * Makes the dungeon a state: entering creates DungeonModule and turns on the virtual pad, and
 * exiting stops music, destroys the module and turns the pad off. When another state covers it,
 * the dungeon is paused and the pad hidden. Resuming does not unpause the module directly; it
 * reloads the current world map behind a loading screen.
 */
namespace Assets.GameLogic.GameStates
{
    using Assets.Core;
    using Assets.GameLogic.GameModules.DungeonModule;
    using Assets.GameLogic.GameModules.Worldmap;
    using UnityEngine;

    public class DungeonState : IState
    {
        public bool IsState(string name)
        {
            return (name == this.Name());
        }

        public void OnEnter()
        {
            Debug.Log("Dungeon state entered.");
            Module<DungeonModule>.Create();
            VirtualPad.Activate(true);
            // MainUI may not exist yet, and the module and pad are still set up without it.
            if (MainUI.Instance != null)
            {
                MainUI.Instance.ButtonController.FoldButtons(true);
                MainUI.Instance.showMainUIbyMaster();
            }
        }

        public void OnExit()
        {
            AudioManager.Instance.TerminateMusic();
            Module<DungeonModule>.Destroy();
            VirtualPad.Activate(false);
        }

        public void OnOverlap()
        {
            AudioManager.Instance.TerminateMusic();
            Module<DungeonModule>.Instance.Pause();
            VirtualPad.Show = false;
        }

        public void OnResume()
        {
            Module<WorldmapModule>.Instance.ShowLoading = true;
            Module<WorldmapModule>.Instance.LoadCurrentMap();
        }

        public string Name()
        {
            return "DungeonState";
        }

        public void Update()
        {
        }
    }
}
