/*
 * Runs battles as a state. Entering creates the battle modules, shows the fight UI, hides the main
 * buttons, loads the battle scene and registers a handler for message 0x2eef. Exiting undoes these
 * steps in roughly reverse order and restores the main UI. Update drives BattleModule once
 * delayTime has counted down to zero. Only a temporary role gets a delay, and that case also loads
 * the CG UI scene.
 */
namespace Assets.GameLogic.GameStates
{
    using Assets.Core;
    using Assets.Core.Helper;
    using Assets.Core.Network;
    using Assets.Core.ResMgr;
    using Assets.GameLogic.GameModules.BattleModule;
    using Assets.GameLogic.GameModules.BuddyModule;
    using Assets.GameLogic.GameModules.CharacterModule;
    using Assets.GameLogic.GameModules.DataModule;
    using Assets.GameLogic.GameModules.GameOnlineModule;
    using Assets.GameLogic.GameModules.OperaModule;
    using Assets.GameLogic.GameModules.QuestModule;
    using Assets.GameLogic.GameModules.Worldmap;
    using UnityEngine;

    public class BattleState : IState
    {
        /// <summary>
        /// Seconds left before Update starts driving BattleModule. It is zero by default and reset
        /// to zero on exit, so the next entry starts with no delay unless the role is temporary
        /// again.
        /// </summary>
        private float delayTime;

        /// <summary>
        /// Handles message 0x2eef, which is registered only while this state is active. It drops
        /// the master character and clears quests and the barrack, and ignores the payload.
        /// </summary>
        private void OnDelTmpRole(ref byte[] data, int msgLen)
        {
            Module<CharacterManager>.Instance.DestroyMaster();
            Module<QuestModule>.Instance.QuestMgr.clear();
            Module<BuddyManager>.Instance.Barrack.Reset();
        }

        public bool IsState(string name)
        {
            return (name == this.Name());
        }

        public void OnEnter()
        {
            Debug.Log("Battle state entered.");
            Module<BattleModule>.Create();
            Module<BuffDataManager>.Create();
            Module<FightParamMgr>.Create();
            Module<OperaModule>.Instance.operaMgr.clear();
            // With fightUISwitch at "1", the FightUI block stays in the UI stack during battle.
            // OnExit sets the flag back to false under the same check.
            if (UrlMgr.Instance.fightUISwitch == "1")
            {
                UIBlock block = MainUI.Instance.GetUIBlock("FightUI");
                if (block != null)
                {
                    block.KeepInStack = true;
                }
            }
            MainUI.Instance.ShowUIBlock("FightUI", true);
            MainUI.Instance.ButtonController.ShowButtons(false);
            Module<FailPromptDataManager>.Create();
            Module<ArmyRankBuffDataManager>.Create();
            string name = Module<WorldmapModule>.Instance.BattleScene;
            // A missing or empty scene name from the world map falls back to the default battle
            // scene.
            if (string.IsNullOrEmpty(name))
            {
                name = "BattleScene";
            }
            Core.SceneManager.Instance.LoadLevelScene(name, true);
            TyroUI.Instance.ShowTyro(false);
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            // Only an attribute value of exactly 1 sets the 3-second delay here. OnExit, by
            // contrast, treats any nonzero value as a temporary role when it decides whether to
            // show the tyro UI.
            if ((player != null) && (player.GetAttribute(CProto.CONSTANT.LIFEATT_IS_TEMP_ROLE) == 1))
            {
                this.delayTime = 3f;
                Core.SceneManager.Instance.LoadUIScene("CG");
            }
            GameOnlineManager.MainConnection.RegisterMsg(0x2eef, new PkgMsgEventHandler(this.OnDelTmpRole));
        }

        public void OnExit()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(0x2eef, new PkgMsgEventHandler(this.OnDelTmpRole));
            Module<BattleModule>.Destroy();
            Module<BuffDataManager>.Destroy();
            Module<FightParamMgr>.Destroy();
            Module<FailPromptDataManager>.Destroy();
            Module<ArmyRankBuffDataManager>.Destroy();
            if (UrlMgr.Instance.fightUISwitch == "1")
            {
                UIBlock block = MainUI.Instance.GetUIBlock("FightUI");
                if (block != null)
                {
                    block.KeepInStack = false;
                }
            }
            MainUI.Instance.ButtonController.ShowButtons(true);
            MainUI.Instance.ShowUIBlock("FightUI", false);
            MainUI.Instance.showMainUIbyMaster();
            GameObject master = Module<CharacterManager>.Instance.Master;
            if (master != null)
            {
                Player component = master.GetComponent<Player>();
                uint tempRole = component.GetAttribute(CProto.CONSTANT.LIFEATT_IS_TEMP_ROLE);
                bool tyro = false;
                if (tempRole > 0)
                {
                    tyro = true;
                }
                TyroUI.Instance.ShowTyro(tyro);
            }
            this.delayTime = 0f;
        }

        public void OnOverlap()
        {
        }

        public void OnResume()
        {
        }

        public string Name()
        {
            return "BattleState";
        }

        public void Update()
        {
            // Example: at 60 frames per second a 3-second delay skips about 180 frames. The value
            // is clamped at zero so it stops going negative, and the null check covers frames when
            // BattleModule does not exist.
            this.delayTime -= Time.deltaTime;
            if (this.delayTime <= 0f)
            {
                this.delayTime = 0f;
                if (Module<BattleModule>.Instance != null)
                {
                    Module<BattleModule>.Instance.Update();
                }
            }
        }
    }
}
