/*
 * Runs the main in-game session. Entering records the current account as the recent one, saves it,
 * resets the master-spawned flag and starts loading the MainUI scene. The game modules are created
 * only when the scene manager reports MainUI loaded, which also sets isEntered. Update drives the
 * opera, message and chat modules once isEntered is set, and separately calls WelnoRio's
 * unload-and-collect method when enough time has passed. Exiting clears the flag, drops MainUI,
 * stops listening for scene loads and destroys the modules.
 */
namespace Assets.GameLogic.GameStates
{
    using Assets.Core;
    using Assets.Core.Helper;
    using Assets.GameLogic.GameModules.ActivityBoardModule;
    using Assets.GameLogic.GameModules.ActivityModule;
    using Assets.GameLogic.GameModules.ArmyGroupModule;
    using Assets.GameLogic.GameModules.BabelModule;
    using Assets.GameLogic.GameModules.BenefitModule;
    using Assets.GameLogic.GameModules.BibleModule;
    using Assets.GameLogic.GameModules.BulletinMod;
    using Assets.GameLogic.GameModules.CharacterModule;
    using Assets.GameLogic.GameModules.ChatModule;
    using Assets.GameLogic.GameModules.DailyGoalModule;
    using Assets.GameLogic.GameModules.DataModule;
    using Assets.GameLogic.GameModules.EquipModule;
    using Assets.GameLogic.GameModules.GameOnlineModule;
    using Assets.GameLogic.GameModules.MessageModule;
    using Assets.GameLogic.GameModules.NewRewardModule;
    using Assets.GameLogic.GameModules.OperaModule;
    using Assets.GameLogic.GameModules.PracticeModule;
    using Assets.GameLogic.GameModules.QuestModule;
    using Assets.GameLogic.GameModules.RechargeActivityModule;
    using Assets.GameLogic.GameModules.StatueModule;
    using Assets.GameLogic.GameModules.TattooModule;
    using Assets.GameLogic.GameModules.Worldmap;
    using UnityEngine;

    public class InGameState : IState
    {
        /// <summary>
        /// False until MainUI has loaded and its modules exist. Update checks it so it does not
        /// call modules before OnSceneLoaded creates them, and OnExit clears it first.
        /// </summary>
        private bool isEntered;

        /// <summary>
        /// Called for each scene the scene manager loads while this state is subscribed. Names
        /// other than MainUI and MainCity are ignored.
        /// </summary>
        private void OnSceneLoaded(string sceneName)
        {
            if (sceneName == "MainUI")
            {
                Module<ArmyGroupManager>.Create();
                Module<ChatManager>.Create();
                Module<WorldmapModule>.Create();
                Module<SkillDataManager>.Create();
                Module<NPCDataManager>.Create();
                Module<BuildingDataManager>.Create();
                Module<MonsterGroupMgr>.Create();
                Module<OperaModule>.Create();
                Module<DramaDataManager>.Create();
                Module<PracticeModule>.Create();
                Module<ActivityBoardManager>.Create();
                Module<RechargeActivityManager>.Create();
                Module<StatueModule>.Create();
                Module<TattooModule>.Create();
                Module<ActivityManager>.Create();
                Module<NewRewardManager>.Create();
                Module<NewRewardManager>.Instance.Initialize();   // the new-player reward is asked for (nothing else calls Initialize)
                Module<BenefitModule>.Create();
                Module<BulletinModule>.Create();
                Module<DailyGoalManager>.Create();
                Module<BabelManager>.Create();
                Module<BibleModule>.Create();
                // The flag is set only after the modules above are created. The equipment warp
                // handler is bound after that and unbound in OnExit.
                this.isEntered = true;
                Module<EquipManager>.Instance.BindWarpHandler();
            }
            else if (sceneName == "MainCity")
            {
                // Each load of the MainCity scene asks the quest manager to show the festival
                // scene.
                Module<QuestModule>.Instance.QuestMgr.DisplayFestivalScene();
            }
        }

        public bool IsState(string name)
        {
            return (name == this.Name());
        }

        public void OnEnter()
        {
            Debug.Log("In-game state entered.");
            // The account in use becomes the recent account and is saved before any scene loading
            // starts.
            Module<GameOnlineManager>.Instance.AccountManager.RecentAccount = Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount;
            Module<GameOnlineManager>.Instance.AccountManager.Save();
            Module<CharacterManager>.Instance.MasterSpawned = false;
            // The handler is subscribed before the MainUI load starts, so the MainUI loaded event
            // can reach it.
            Core.SceneManager.Instance.SceneLoadedEvent += new Core.SceneManager.SceneLoadedEventHandler(this.OnSceneLoaded);
            Core.SceneManager.Instance.LoadUIScene("MainUI");
            // The UI camera is taken from the GUIRoot component on the scene manager's guiRoot and
            // handed to SceneLoading in a disabled state.
            GUIRoot component = Core.SceneManager.Instance.guiRoot.GetComponent<GUIRoot>();
            SceneLoading.Instance.UICamera = component.UICamera;
            SceneLoading.Instance.UICamera.enabled = false;
        }

        public void OnExit()
        {
            Debug.Log("In-game state exited.");
            this.isEntered = false;
            // These steps pair with OnEnter and OnSceneLoaded. MessageModule, QuestModule and
            // EquipManager are not destroyed by this state; only the warp handler is unbound.
            Core.SceneManager.Instance.DestroyUIScene("MainUI");
            Core.SceneManager.Instance.SceneLoadedEvent -= new Core.SceneManager.SceneLoadedEventHandler(this.OnSceneLoaded);
            Module<EquipManager>.Instance.UnbindWarpHandler();
            Module<ArmyGroupManager>.Destroy();
            Module<BulletinModule>.Destroy();
            Module<WorldmapModule>.Destroy();
            Module<SkillDataManager>.Destroy();
            Module<NPCDataManager>.Destroy();
            Module<BuildingDataManager>.Destroy();
            Module<MonsterGroupMgr>.Destroy();
            Module<OperaModule>.Destroy();
            Module<DramaDataManager>.Destroy();
            Module<ActivityBoardManager>.Destroy();
            Module<RechargeActivityManager>.Destroy();
            Module<StatueModule>.Destroy();
            Module<PracticeModule>.Destroy();
            Module<ChatManager>.Destroy();
            Module<BenefitModule>.Destroy();
            Module<TattooModule>.Destroy();
            Module<ActivityManager>.Destroy();
            Module<NewRewardManager>.Destroy();
            Module<DailyGoalManager>.Destroy();
            Module<BabelManager>.Destroy();
            Module<BibleModule>.Destroy();
            // TyroUI may already be gone, hence the null check before it is deactivated.
            if (TyroUI.Instance != null)
            {
                TyroUI.Instance.gameObject.SetActiveRecursively(false);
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
            return "InGameState";
        }

        public void Update()
        {
            if (this.isEntered)
            {
                Module<OperaModule>.Instance.Update();
                Module<MessageModule>.Instance.Update();
                Module<ChatManager>.Instance.Update();
            }
            // Runs every frame, even before isEntered is set. Example: with fLastGCTime at 10 and
            // Time.time at 215 the gap is 205, which is above 200, so UnloadUnuseAndGC is called.
            float num = Time.time - WelnoRio.fLastGCTime;
            if (num > 200f)
            {
                WelnoRio.UnloadUnuseAndGC();
            }
        }
    }
}
