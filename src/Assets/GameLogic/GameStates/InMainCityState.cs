/*
 * Main city state. On entry it records a first-main-city analytics flow, creates the main city
 * module, loads the current world map, and refreshes the main UI, quest list and invite-code
 * prompt. Each frame it ticks the main city and teaching managers and opens the compass. On exit
 * it stops the music, saves the master player's position, removes that player from the scene, and
 * destroys the main city module. Overlap and resume run the full exit and entry, so the city is
 * torn down and rebuilt around any pushed state.
 */
using Assets.Core;
using Assets.GameLogic;
using UnityEngine;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.MainCityModule;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.InviteCodeModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.GameLogic.GameModules.TeachingModule;


namespace Assets.GameLogic.GameStates
{
    public class InMainCityState : IState
    {
        public InMainCityState()
        { }

        public string Name()
        {
            return "InMainCityState";
        }
		
        public bool IsState(string name)
        {
            return name == Name();
        }
		

        public void OnEnter()
        {

            // Begin and end are called back to back, with no other work between them.
            TalkingDataFacade.Inst.OnEventFlowBegin(TalkingDataFacade.FRESH_FIRST_MAINCITY);
            TalkingDataFacade.Inst.OnEventFlowEnd(TalkingDataFacade.FRESH_FIRST_MAINCITY);
			
            Debug.Log("In main city state entered.");

            // Created here rather than in GameBaseState, so it exists only while this state is on
            // top; OnExit destroys it.
            Module<MainCityModule>.Create();

            Module<WorldmapModule>.Instance.LoadCurrentMap();

            if (MainUI.Instance)
            {
                MainUI.Instance.ButtonController.FoldButtons(false);
            }

            if (QuickQuestController.Instance != null)
                QuickQuestController.Instance.UpdateQuestList();

            

            // The invite prompt appears only when invites are open and OpenFunction[3] equals 1.
            // Interactive units refresh quest state only when invites are closed. With invites
            // open and slot 3 off, neither happens.
            if (Module<InviteCodeModule>.Instance.InviteOpen)
            {
                if (Module<GameSettingModule>.Instance.OpenFunction[3] == 1)
                {
					if (MainUI.Instance)
					{
						MainUI.Instance.ShowUIBlock("InviteCode", true);
					}
                }
            }
            else
            {
                Module<MainCityModule>.Instance.InteractiveUnitMgr.updateQuestState();
            }
        }

        public void Update()
        {
            // Null checks keep Update harmless when either module is absent.
            if (Module<MainCityModule>.Instance != null)
            {
                Module<MainCityModule>.Instance.Update();
            }
            if (Module<TeachingManager>.Instance != null)
            {
                Module<TeachingManager>.Instance.Update();
            }

            // OpenCompass is called on every frame that FunctionView exists, not once.
            if (FunctionView.Instance != null)
            {
                FunctionView.Instance.OpenCompass();
            }
        }

        public void OnExit()
        {
            AudioManager.Instance.TerminateMusic();

            //	-All commands must be executed before exiting the scene
            Assets.Core.Module<CharacterManager>.Instance.RememberMasterPos();
            // The position is saved before the master player is removed, so it is taken while the
            // player is still in the scene.
            Player masterPlayer = Assets.Core.Module<CharacterManager>.Instance.MasterPlayer();
            if (masterPlayer != null)
            {
                masterPlayer.RemoveFromScene();
            }

            Module<MainCityModule>.Destroy();
        }

        public void OnOverlap()
        {
            OnExit();
        }

        public void OnResume()
        {
            // Resuming also re-sends the analytics flow events and recreates MainCityModule.
            OnEnter();
        }
    }
}
