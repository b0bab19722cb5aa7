/*
 * Runs the client side of a dungeon session, driven by server messages and scene loads. An
 * event-load message pauses the current session, picks the dungeon's GamePlayData by type, refills
 * the shared LinkState with the packet's events and asks the worldmap module to load its current
 * map. When the scene-loaded event reports that map, OnSceneLoaded finds the scene's team, camera,
 * feature renderers, path and link nodes, places a new checker on the current node, then resumes
 * the state and shows the dungeon UI. Refresh messages are routed by their reason byte through a
 * dictionary to handlers that mostly post UI notices. Dispose undoes the constructor's
 * subscriptions.
 */
using Assets.Core;
using Assets.Core.DataManager;
using Assets.Core.Network;
using static Assets.Core.SceneManager;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.MessageModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.Worldmap;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.GameLogic.GameModules.DungeonModule
{
	/// <summary>
	/// Built with side effects on global services (scene event, network handlers), so each instance
	/// must be disposed to detach them.
	/// </summary>
	public class DungeonModule : IDisposable
	{
		/// <summary>
		/// The shared instance comes from the core Module container rather than from a static field
		/// here, so callers get whatever instance that container holds.
		/// </summary>
		public static DungeonModule Instance { get { return Assets.Core.Module<DungeonModule>.Instance; } }
        /// <summary>
        /// Wire values of the refresh packet's m_bReason byte; each is mapped to a handler in the
        /// constructor and compared as-is, so they must match the values the server sends.
        /// </summary>
        private const byte REFRESH_STATECHANGE = 0;
        private const byte REFRESH_MSGNOTIFY = 1;
        private const byte REFRESH_COUNTDOWN = 2;
        private const byte REFRESH_TREASURE_EXTRA = 3;
        private const byte REFRESH_STREAKCHANGE = 4;
        private const byte REFRESH_HPRECOVER = 5;
        private const byte REFRESH_PLAY_PVE_TREASURE = 6;
        private const byte REFRESH_PLAY_PVP_CRYSTEAL = 7;
        private const byte REFRESH_PLAY_PVP_WORLDBOSS = 8;
        private const byte REFRESH_PLAY_PVP_GANGBOSS = 9;
        private const byte REFRESH_PLAY_PVP_BATTLEFIELD = 10;
        private const byte REFRESH_PLAY_PVP_LORDBOSS = 11;
        private const byte REFRESH_CHANGEOWNER = 50;
        private const byte REFRESH_REVERSE_DAMAGE = 51;
		
		/// <summary>
		/// Config row for the current dungeon type, chosen in OnEventLoad; null until the first
		/// load message, which is why the properties, Pause and Dispose test it.
		/// </summary>
		private GamePlayData _gameplayData;
		private Assets.Core.DataManager.DataManager<GamePlayData> _gameplayDataMgr = new Assets.Core.DataManager.DataManager<GamePlayData>();
        /// <summary>
        /// Set from the load packet in OnEventLoad and replaced later by owner-change refreshes.
        /// </summary>
        private uint _ownerId;
		/// <summary>
		/// Loaded once in the constructor and instantiated again on every matching scene load.
		/// </summary>
		private GameObject _checkerPrefab;
		/// <summary>
		/// Checker and team are cleared in OnEventLoad and rebound in OnSceneLoaded, so they are
		/// null while a map is loading.
		/// </summary>
		private CheckerController _checker;
		private TeamController _team;
		private DungeonController _controller;
        private Transform _eventRoot;
        private Transform _pathRoot;
		/// <summary>
		/// Team's child camera when it has one, otherwise the main camera at the time of the scene
		/// load.
		/// </summary>
		private Camera _lastCamera;

		/// <summary>
		/// Holds the dungeon's events and link nodes; reset on each event load, given nodes on each
		/// scene load, and suspended or continued by Pause and Resume.
		/// </summary>
		private LinkState _state = new LinkState();
		/// <summary>
		/// State and sub-state from the latest state-change refresh; only DoStateChange reads them.
		/// </summary>
		private int _stateCode;
		private int _subStateCode;
		/// <summary>
		/// Kept so Dispose removes the same delegate the constructor added to SceneLoadedEvent.
		/// </summary>
		private SceneLoadedEventHandler _sceneLoadedEventHandler = null;
        /// <summary>
        /// Materials reused across feature renderers, matched by shader, main texture and render
        /// queue in FindCachedMaterial.
        /// </summary>
        private List<Material> _matCache = new List<Material>();

		private delegate void DungeonRefreshHandler(CProto.CMD_DUNGEON_REFRESHSC proto);
        /// <summary>
        /// Reason byte to handler; a reason with no entry is dropped silently by OnDungeonRefresh.
        /// </summary>
        private Dictionary<byte, DungeonRefreshHandler> m_refreshDispatcher = new Dictionary<byte, DungeonRefreshHandler>();

		
		/// <summary>
		/// Loads the config table and checker prefab, subscribes to scene loads, registers the four
		/// network handlers, then fills the refresh dispatcher.
		/// </summary>
		public DungeonModule()
		{
			_gameplayDataMgr.Load("Data/GamePlayData");
			_checkerPrefab = ResourceMgr.Load("Prefabs/Template/CheckerPrefab") as GameObject;
			_sceneLoadedEventHandler = this.OnSceneLoaded;
            SceneManager.Instance.SceneLoadedEvent += _sceneLoadedEventHandler;

            // These message ids and handlers must match the UnregisterMsg calls in Dispose one for
            // one, or a disposed module keeps receiving messages.
            GameOnlineManager.MainConnection.RegisterMsg(13016, this.OnEventLoad);
            GameOnlineManager.MainConnection.RegisterMsg(12951, this.OnDungeonRefresh);
            GameOnlineManager.MainConnection.RegisterMsg(12952, this.OnDungeonRevive);
            GameOnlineManager.MainConnection.RegisterMsg(12015, this.OnDelTmpRole);

            // Keys are the REFRESH_ constants; adding a reason needs both a constant and an entry
            // here.
            m_refreshDispatcher[REFRESH_STATECHANGE] = this.DoStateChange;
            m_refreshDispatcher[REFRESH_MSGNOTIFY] = this.DoMsgNotify;
            m_refreshDispatcher[REFRESH_COUNTDOWN] = this.DoCountDown;
            m_refreshDispatcher[REFRESH_TREASURE_EXTRA] = this.DoTreasureExtra;
            m_refreshDispatcher[REFRESH_STREAKCHANGE] = this.DoStreakChange;
            m_refreshDispatcher[REFRESH_HPRECOVER] = this.DoHpRecover;
            m_refreshDispatcher[REFRESH_PLAY_PVE_TREASURE] = this.DoPlayPVETreasure;
            m_refreshDispatcher[REFRESH_PLAY_PVP_CRYSTEAL] = this.DoPlayPVPCrystal;
            m_refreshDispatcher[REFRESH_PLAY_PVP_WORLDBOSS] = this.DoPlayPVPWorldBoss;
            m_refreshDispatcher[REFRESH_PLAY_PVP_GANGBOSS] = this.DoPlayPVPGangBoss;
            m_refreshDispatcher[REFRESH_PLAY_PVP_BATTLEFIELD] = this.DoPlayPVPBattleField;
            m_refreshDispatcher[REFRESH_PLAY_PVP_LORDBOSS] = this.DoPlayPVPLordBoss;
            m_refreshDispatcher[REFRESH_CHANGEOWNER] = this.DoOwnerChange;
            m_refreshDispatcher[REFRESH_REVERSE_DAMAGE] = this.DoReverseDamage;
		}

		/// <summary>
		/// Tears down in two parts: UI, input, team and state first, then network and scene-event
		/// unsubscription. Unlike Pause, it passes true when hiding the dungeon UI and disposes
		/// _state instead of suspending it.
		/// </summary>
		public void Dispose()
		{
            if (UIConductEvent.Instance != null)
                UIConductEvent.Instance.HideIcon();
			if (_gameplayData != null)
				TopRightUIManager.Hide(_gameplayData.dungeonUI, true);
            // Hides the countdown through the message system by the same "CountDownUI" key that
            // DoCountDown uses to show it.
            Module<MessageModule.MessageModule>.Instance.MessageMgr.addNotifyString("CountDownUI", NotifyType._hideUI);
            if (UIStreakControl.Instance != null)
                UIStreakControl.Instance.Show(false);

            VirtualPad.UnregisterReceiver(_controller);

            if (_team != null)
                _team.Terminate();
			_state.Dispose();

            GameOnlineManager.MainConnection.UnregisterMsg(13016, this.OnEventLoad);
            GameOnlineManager.MainConnection.UnregisterMsg(12951, this.OnDungeonRefresh);
            GameOnlineManager.MainConnection.UnregisterMsg(12952, this.OnDungeonRevive);
            GameOnlineManager.MainConnection.UnregisterMsg(12015, this.OnDelTmpRole);
            SceneManager.Instance.SceneLoadedEvent -= _sceneLoadedEventHandler;
		}

		/// <summary>
		/// Reports 0 while no dungeon data has been loaded.
		/// </summary>
		public int DungeonType { get { return _gameplayData != null ? _gameplayData.ID : 0; } }
        /// <summary>
        /// True only when data is loaded and its showHP flag is nonzero.
        /// </summary>
        public bool ShowPlayerHP { get { return _gameplayData != null ? _gameplayData.showHP != 0 : false; } }
        public uint DungeonOwner { get { return _ownerId; } }
		public CheckerController Checker { get { return _checker; } }
		public TeamController Team { get { return _team; } }
		public DungeonController Controller { get { return _controller; } }
		public Transform EventRoot { get { return _eventRoot; } }
        public Transform PathRoot { get { return _pathRoot; } }
        public Camera LastCamera { get { return _lastCamera; } }
		public LinkState State { get { return _state; } }

		/// <summary>
		/// Called first in OnEventLoad, so the previous dungeon's icon, UI and team are shut down
		/// and its state suspended before new data replaces them.
		/// </summary>
		public void Pause()
		{
            if (UIConductEvent.Instance != null)
                UIConductEvent.Instance.HideIcon();
			if (_gameplayData != null)
                TopRightUIManager.Hide(_gameplayData.dungeonUI, false);
            if (_team != null)
                _team.Terminate();
            _state.Suspend();
		}

		/// <summary>
		/// Counterpart of Pause; OnSceneLoaded calls it only after the team, checker and controller
		/// are initialised.
		/// </summary>
		public void Resume()
		{
			_state.Continue(true);
		}

        /// <summary>
        /// Returns a material for the given render queue, sharing one instance among renderers with
        /// the same shader, texture and queue. It scans the cache linearly; on a miss it caches
        /// sharedMat itself when its queue already equals rq, otherwise it caches a copy with the
        /// queue changed. Example: two renderers using material M at heights 0.25 and 0.5 ask for
        /// queues 3250 and 3500 and get two copies; a third renderer with M at 0.25 gets the 3250
        /// copy again.
        /// </summary>
        private Material FindCachedMaterial(Material sharedMat, int rq)
        {
            Material m = null;
            for (int i = 0; i < _matCache.Count; ++i)
            {
                Material _m = _matCache[i];
                if (_m.shader == sharedMat.shader && _m.mainTexture == sharedMat.mainTexture && _m.renderQueue == rq)
                {
                    m = _m;
                    break;
                }
            }

            if (m == null)
            {
                if (sharedMat.renderQueue == rq)
                {
                    // No copy is needed here because the queue is left unchanged, so the shared
                    // asset can be cached and returned as-is.
                    _matCache.Add(sharedMat);
                    m = sharedMat;
                }
                else
                {
                    // Copies before setting renderQueue because changing the shared material would
                    // change every other renderer that uses it.
                    m = GameObject.Instantiate(sharedMat) as Material;
                    m.renderQueue = rq;
                    _matCache.Add(m);
                }
            }

            return m;
        }

		/// <summary>
		/// Starts a new dungeon from the load packet: pause the old session, pick config by
		/// m_bType, store the owner, clear the checker and team, refill the state's events, record
		/// the map entry and load the map. Setup then continues in OnSceneLoaded once the worldmap
		/// module's current scene has loaded.
		/// </summary>
		private void OnEventLoad(ref byte[] data, int msgLen)
		{
            Pause();
			CProto.CMD_MAPEVENT_LOADSC packet = new CProto.CMD_MAPEVENT_LOADSC();
			packet.Decode(ref data, 0, msgLen);
            // The as cast yields null if the stored entry is not GamePlayData, leaving
            // _gameplayData null.
            _gameplayData = _gameplayDataMgr.GetData(packet.m_bType) as GamePlayData;
			
			_ownerId = packet.m_dwOwner;
			_checker = null;
			_team = null;

			// Reset comes before AddEvent so no events from the previous dungeon remain.
			_state.Reset();
			foreach (CProto.MapEvent	eventInfo in packet.m_events)
			{
				_state.AddEvent(eventInfo);
			}
            // Entry is recorded before LoadCurrentMap starts the scene load.
            _state.Entry = Module<WorldmapModule>.Instance.CurrentMapEntry;
			Module<WorldmapModule>.Instance.LoadCurrentMap();
		}

        /// <summary>
        /// Decodes the packet once and hands it to the handler for its reason; unknown reasons do
        /// nothing.
        /// </summary>
        private void OnDungeonRefresh(ref byte[] data, int msgLen)
        {
            CProto.CMD_DUNGEON_REFRESHSC packet = new CProto.CMD_DUNGEON_REFRESHSC();
			packet.Decode(ref data, 0, msgLen);
            DungeonRefreshHandler handler;
            if (m_refreshDispatcher.TryGetValue(packet.m_bReason, out handler))
                handler(packet);
        }

        /// <summary>
        /// Shows a notice only when the packet names an item (nonzero id) and reports a count of
        /// zero; the same text goes to both the system and notify channels, and nothing is shown
        /// when the item id has no data.
        /// </summary>
        private void OnDungeonRevive(ref byte[] data, int msgLen)
        {
            CProto.CMD_DUNGEON_QUICK_REVIVESC packet = new CProto.CMD_DUNGEON_QUICK_REVIVESC();
			packet.Decode(ref data, 0, msgLen);
            if (packet.m_dwObjectID != 0 && packet.m_bCount == 0)
            {
                ItemData itemData = Module<PackObjManager>.Instance.GetItemData((short)packet.m_dwObjectID);
                if (itemData != null)
                {
                    String szTips = String.Format(Localization.GetString("dungeon_revive_lack_item"), itemData.name);
                    UIMsgCenter.SystemNotify(szTips);
                    UIMsgCenter.Notify(szTips);
                }
            }
        }

        /// <summary>
        /// Drops the master character and clears quest and barrack data; the message payload is not
        /// decoded.
        /// </summary>
        private void OnDelTmpRole(ref byte[] data, int msgLen)
        {
            Module<CharacterManager>.Instance.DestroyMaster();
            Module<QuestModule.QuestModule>.Instance.QuestMgr.clear();
            Module<BuddyModule.BuddyManager>.Instance.Barrack.Reset();
        }

        /// <summary>
        /// Binds the freshly loaded scene to the session, and only for the worldmap module's
        /// current scene. Depends on OnEventLoad having run first, since the last step reads
        /// _gameplayData.dungeonUI.
        /// </summary>
        private void OnSceneLoaded(string sceneName)
		{
            if (Module<WorldmapModule>.Instance.IsCurrentScene(sceneName))
			{
				// Every lookup below is made under this level scene object.
				GameObject levelScene = GameObject.Find(SceneManager.Instance.CurrentLevelScene());

				// event root
				GameObject eventRoot = GameObject.Find("/" + sceneName + "/EventRoot");
				// Creates EventRoot under the level scene when the scene lacks one, so EventRoot
				// is set after every matching load.
				if (eventRoot == null)
				{
					GameObject go = new GameObject("EventRoot");
					_eventRoot = go.transform;
					_eventRoot.parent = levelScene.transform;
				}
				else
				{
					_eventRoot = eventRoot.transform;
				}

				// Init must run before Resume at the end of this method.
				_team = levelScene.transform.Find("HoverTeam").GetComponent<TeamController>();
				_team.Init();

                // Prefers a camera under the team, falling back to Camera.main.
                _lastCamera = Camera.main;
                Camera camera = _team.GetComponentInChildren<Camera>();
                if (camera != null)
                    _lastCamera = camera;

                // Gives each feature renderer the queue 3000 plus its world height times 1000,
                // truncated toward zero. Example: y = 0.123 gives depth 123 and queue 3123; y =
                // -0.5 gives 2500. Higher objects get higher queue values and so draw later.
                Transform feature = levelScene.transform.Find("Plain/Feature");
                if (feature != null)
                {
                    foreach (Renderer r in feature.GetComponentsInChildren<Renderer>())
                    {
                        int depth = (int)(r.transform.position.y * 1000);
                        Material mat = r.sharedMaterial;
                        r.sharedMaterial = this.FindCachedMaterial(mat, 3000 + depth);
                    }
                }

                // Plain/Feature is sorted in both modes; of the two variants, PVP scenes sort
                // PVPFeature and hide PVEFeature, and other scenes do the reverse.
                if (Module<WorldmapModule>.Instance.CurrentMap.PvpScene)
                {
                    feature = levelScene.transform.Find("Plain/PVPFeature");
                    if (feature != null)
                    {
                        foreach (Renderer r in feature.GetComponentsInChildren<Renderer>())
                        {
                            int depth = (int)(r.transform.position.y * 1000);
                            Material mat = r.sharedMaterial;
                            r.sharedMaterial = this.FindCachedMaterial(mat, 3000 + depth);
                        }
                    }

                    feature = levelScene.transform.Find("Plain/PVEFeature");
                    if (feature != null)
                    {
                        feature.gameObject.SetActiveRecursively(false);
                    }
                }
                else
                {
                    feature = levelScene.transform.Find("Plain/PVEFeature");
                    if (feature != null)
                    {
                        foreach (Renderer r in feature.GetComponentsInChildren<Renderer>())
                        {
                            int depth = (int)(r.transform.position.y * 1000);
                            Material mat = r.sharedMaterial;
                            r.sharedMaterial = this.FindCachedMaterial(mat, 3000 + depth);
                        }
                    }

                    feature = levelScene.transform.Find("Plain/PVPFeature");
                    if (feature != null)
                    {
                        feature.gameObject.SetActiveRecursively(false);
                    }
                }

                // path
                _pathRoot = levelScene.transform.Find("Link/Path");
                // Only the first child path has its render state reset.
                if (_pathRoot.childCount > 0)
                {
                    LinkPath path = _pathRoot.GetChild(0).GetComponent<LinkPath>();
                    if (path != null)
                        path.ResetRenderMatters();
                }

				// nodes
                Transform nodeRoot = levelScene.transform.Find("Link/Node");
				// Cleared first so nodes from a previous scene are not kept; nodes are then added
				// in hierarchy child order.
				_state.ClearLinkNodes();
                foreach (Transform t in nodeRoot)
				{
					LinkNode node = t.GetComponent<LinkNode>();
					_state.AddLinkNode(node);
				}
				// Runs once the node list is complete; the events it uses were added in
				// OnEventLoad.
				_state.EmbodyAllEvents();

				// start checker
				_state.InitCurrent();
				LinkNode checkerPlace = _state.Current;
				checkerPlace.ResetRenderMatters();

				GameObject checkerObj = GameObject.Instantiate(_checkerPrefab) as GameObject;
				checkerObj.name = "Checker";
				// Places the checker slightly above the node and then reparents it to the level
				// scene.
				checkerPlace.Reside(checkerObj, true, new Vector3(0f, 0.1f, 0f));
				Transform checkerTransform = checkerObj.transform;
				checkerTransform.parent = levelScene.transform;

				LinkNode last = _state.Last;
				// Turns the checker to face the move from the previous node only when there is a
				// distinct previous node; otherwise its rotation is left as placed.
				if (last != null && last != checkerPlace)
				{
					checkerTransform.localRotation = _state.GetNodeRotation(_state.Last, checkerPlace);
				}

				_checker = checkerObj.GetComponent<CheckerController>();
				_checker.Init();
				
				// Taken from Camera.main, not from _lastCamera.
				_controller = Camera.main.GetComponent<DungeonController>();
				_controller.Init();
                // Clears any direction left from an earlier session.
                _state.ControlDirection = GameDefines.Dir.Center;

				RenderSettings.ambientLight = Color.white;

				Resume();	// call after TeamController Init
				TopRightUIManager.Show(_gameplayData.dungeonUI);
			}
		}

		/// <summary>
		/// Stores both codes, but acts only when the state is 1: sub-state 1 grounds the state,
		/// sub-state 0 hides the countdown and liberalizes. Any other pair is only recorded.
		/// </summary>
		private void DoStateChange(CProto.CMD_DUNGEON_REFRESHSC proto)
		{
			_stateCode = proto.m_bState;
			_subStateCode = proto.m_bSubState;

			if (_stateCode == 1)
			{
				if (_subStateCode == 1)
				{
					// grounded
					_state.Ground();
				}
				else if (_subStateCode == 0)
				{
                    // liberalized
                    Module<MessageModule.MessageModule>.Instance.MessageMgr.addNotifyString("CountDownUI", NotifyType._hideUI);
					_state.Liberalize();
                    
				}
			}
		}

		private void DoMsgNotify(CProto.CMD_DUNGEON_REFRESHSC proto)
		{
			// Decodes the whole info byte array as UTF-8 and shows it unchanged.
			string msg = System.Text.Encoding.UTF8.GetString(proto.m_szInfo);
            UIMsgCenter.Notify(msg);
		}

        /// <summary>
        /// Sets time and type before showing the countdown; it is hidden again by a state-change
        /// refresh with sub-state 0 or by Dispose.
        /// </summary>
        private void DoCountDown(CProto.CMD_DUNGEON_REFRESHSC proto)
        {
            CountDownView.SetCountDownTime(proto.m_dwCoundown, proto.m_bCoundownType);
            Module<MessageModule.MessageModule>.Instance.MessageMgr.addNotifyString("CountDownUI", NotifyType._showUI);
        }

        /// <summary>
        /// Builds a reward list from the four item slots (each used only when both id and count are
        /// nonzero) and six currency fields (each used when nonzero). Each entry adds " name xN",
        /// so copper 500 and exp 20 give " &lt;coin label&gt; x500 &lt;exp label&gt; x20". With no
        /// rewards szRewards stays null, which String.Format renders as empty.
        /// </summary>
        private void DoTreasureExtra(CProto.CMD_DUNGEON_REFRESHSC proto)
        {
            string playerName = System.Text.Encoding.UTF8.GetString(proto.m_szAwardHolder);

            string szRewards = null;
            string tmp = null;
            CProto.TreasureEventResult result = proto.m_awardExtra;
            if (result.m_wBaseID0 != 0 && result.m_bCount0 != 0)
            {
                tmp = Module<PackObjManager>.Instance.GetItemData((short)result.m_wBaseID0).name;
                szRewards += String.Format(" {0} x{1}", tmp, result.m_bCount0);
            }
            if (result.m_wBaseID1 != 0 && result.m_bCount1 != 0)
            {
                tmp = Module<PackObjManager>.Instance.GetItemData((short)result.m_wBaseID1).name;
                szRewards += String.Format(" {0} x{1}", tmp, result.m_bCount1);
            }
            if (result.m_wBaseID2 != 0 && result.m_bCount2 != 0)
            {
                tmp = Module<PackObjManager>.Instance.GetItemData((short)result.m_wBaseID2).name;
                szRewards += String.Format(" {0} x{1}", tmp, result.m_bCount2);
            }
            if (result.m_wBaseID3 != 0 && result.m_bCount3 != 0)
            {
                tmp = Module<PackObjManager>.Instance.GetItemData((short)result.m_wBaseID3).name;
                szRewards += String.Format(" {0} x{1}", tmp, result.m_bCount3);
            }
            if (result.m_dwCopper != 0)
            {
                tmp = Localization.GetString("tips_coin");
                szRewards += String.Format(" {0} x{1}", tmp, result.m_dwCopper);
            }
            if (result.m_dwGold != 0)
            {
                tmp = Localization.GetString("tips_crystal");
                szRewards += String.Format(" {0} x{1}", tmp, result.m_dwGold);
            }
            if (result.m_dwExp != 0)
            {
                tmp = Localization.GetString("tips_exp");
                szRewards += String.Format(" {0} x{1}", tmp, result.m_dwExp);
            }
            if (result.m_dwContribution != 0)
            {
                tmp = Localization.GetString("tips_feats");
                szRewards += String.Format(" {0} x{1}", tmp, result.m_dwContribution);
            }
            if (result.m_dwReputation != 0)
            {
                tmp = Localization.GetString("tips_reputation");
                szRewards += String.Format(" {0} x{1}", tmp, result.m_dwReputation);
            }
            if (result.m_dwClover != 0)
            {
                tmp = Localization.GetString("tips_4leaf_grass");
                szRewards += String.Format(" {0} x{1}", tmp, result.m_dwClover);
            }
            // Result 1 uses the success texts, 2 the failure texts, each sending its _c form to
            // the system channel and _n form to the notify channel; any other result shows
            // nothing.
            if (proto.m_bAwardResult == 1)
            {
                String szTip = String.Format(Localization.GetString("event_extra_award_success_c"), playerName, szRewards);
                UIMsgCenter.SystemNotify(szTip);
                szTip = String.Format(Localization.GetString("event_extra_award_success_n"), playerName, szRewards);
                UIMsgCenter.Notify(szTip);
            }
            else if(proto.m_bAwardResult == 2)
            {
                String szTip = String.Format(Localization.GetString("event_extra_award_fail_c"), playerName, szRewards);
                UIMsgCenter.SystemNotify(szTip);
                szTip = String.Format(Localization.GetString("event_extra_award_fail_n"), playerName, szRewards);
                UIMsgCenter.Notify(szTip);
            }
        }

        /// <summary>
        /// The streak count is always updated; the named announcement appears only when m_bNotify
        /// is positive.
        /// </summary>
        private void DoStreakChange(CProto.CMD_DUNGEON_REFRESHSC proto)
        {
            UIStreakControl.Instance.Streak = proto.m_wStreak;
            if (proto.m_bNotify > 0)
            {
                string szName = System.Text.Encoding.UTF8.GetString(proto.m_szGodName);
                string szNotify = String.Format(Localization.GetString("dungeon_pvp_player_streak"), szName, proto.m_wStreak);
                UIStreakControl.Instance.StreakNotify(szNotify);
            }
        }

        /// <summary>
        /// Type 0 is an item recovery: a positive total gives a notice plus a system line listing
        /// each item slot with a nonzero id and its cost, while a zero total gives only the failure
        /// notice. Type 1 shows the system-recovery notice and attaches an effect to the checker.
        /// Other types show nothing.
        /// </summary>
        private void DoHpRecover(CProto.CMD_DUNGEON_REFRESHSC proto)
        {
            string szNotify = null;
            string szSystem = null;

            if (proto.m_bRecoverType == 0)
            {
                if (proto.m_dwTotalRecover > 0)
                {
                    szNotify = String.Format(Localization.GetString("dungeon_teamhp_recover_succ_n"), proto.m_dwTotalRecover);

                    string items = String.Empty;
                    if (proto.m_bMinorItem != 0)
                    {
                        items += String.Format(Localization.GetString("dungeon_teamhp_recover_succ_use_c"), 
                                               Module<PackObjManager>.Instance.GetItemData(proto.m_bMinorItem).name, 
                                               proto.m_bMinorCost);
                    }
                    if (proto.m_bModerateItem != 0)
                    {
                        items += String.Format(Localization.GetString("dungeon_teamhp_recover_succ_use_c"),
                                               Module<PackObjManager>.Instance.GetItemData(proto.m_bModerateItem).name,
                                               proto.m_bModerateCost);
                    }
                    if (proto.m_bMajorItem != 0)
                    {
                        items += String.Format(Localization.GetString("dungeon_teamhp_recover_succ_use_c"),
                                               Module<PackObjManager>.Instance.GetItemData(proto.m_bMajorItem).name,
                                               proto.m_bMajorCost);
                    }
                    szSystem = String.Format(Localization.GetString("dungeon_teamhp_recover_succ_c"), items, proto.m_dwTotalRecover);
                }
                else
                {
                    szNotify = Localization.GetString("dungeon_teamhp_recover_fail_n");
                }
            }
            else if (proto.m_bRecoverType == 1)
            {
                szNotify = Localization.GetString("dungeon_teamhp_recover_system_n");

                GameObject prefab = ResourceMgr.Load("Prefabs/Effect/UI/zhiliao") as GameObject;
                if (prefab != null)
                {
                    foreach (Renderer r in prefab.GetComponentsInChildren<Renderer>())
                    {
                        // The queue is set on the loaded prefab's renderers before AddChild
                        // creates the copy under the checker.
                        r.material.renderQueue = 3103;
                    }
                    NGUITools.AddChild(_checker.gameObject, prefab);
                }                
            }

            // Each channel is sent only if its branch filled a text.
            if (szNotify != null)
                UIMsgCenter.Notify(szNotify);
            if (szSystem != null)
                UIMsgCenter.SystemNotify(szSystem);
        }

        /// <summary>
        /// Announces a treasure refresh only when the refresh count is positive.
        /// </summary>
        private void DoPlayPVETreasure(CProto.CMD_DUNGEON_REFRESHSC proto)
        {
            if (proto.m_treasureRefresh.m_bCount > 0)
            {
                UIMsgCenter.Notify(Localization.GetString("dungeon_treasure_refresh_note"));
            }
        }

        /// <summary>
        /// Shows the crystal notice naming the conduct and the player; nothing appears when the
        /// conduct id has no data.
        /// </summary>
        private void DoPlayPVPCrystal(CProto.CMD_DUNGEON_REFRESHSC proto)
        {
            string szName = System.Text.Encoding.UTF8.GetString(proto.m_crystalRefresh.m_szName);
            ConductData conductData = Module<ConductDataManager>.Instance.GetConductData((short)proto.m_crystalRefresh.m_wConductID);
            if (conductData != null)
            {
                string notify = String.Format(Localization.GetString("dungeon_crystal_refresh_note"), conductData.name, szName);
                UIMsgCenter.Notify(notify);
            }
        }

        /// <summary>
        /// On settle, the final-strike texts are sent only when the striker's trimmed name differs
        /// from the master player's name, and the settle popup is shown either way. Between rounds,
        /// one coin text goes to both channels.
        /// </summary>
        private void DoPlayPVPWorldBoss(CProto.CMD_DUNGEON_REFRESHSC proto)
        {
            CProto.WorldBossDungeonRefresh result = proto.m_worldbossRefresh;
            if (result.m_bSettle != 0)
            {
                Player player = Module<CharacterManager>.Instance.MasterPlayer();
                string szMyName = player.Name;
                string szFinalStrike = System.Text.Encoding.UTF8.GetString(result.m_szFinalStrike).Trim();
                if (szMyName != szFinalStrike)
                {
                    String szTip = String.Format(Localization.GetString("dungeon_pvp_worldboss_finalstrike_c"), szFinalStrike);
                    UIMsgCenter.SystemNotify(szTip, true);
                    szTip = String.Format(Localization.GetString("dungeon_pvp_worldboss_finalstrike_n"), szFinalStrike);
                    UIMsgCenter.Notify(szTip, true);
                }
                PVPWorldBossUIView.PopSettleInfo(result);
            }
            else
            {
                String szTip = String.Format(Localization.GetString("dungeon_pvp_worldboss_round_coin"), result.m_dwGold);
                UIMsgCenter.SystemNotify(szTip);
                UIMsgCenter.Notify(szTip);
            }
        }

        /// <summary>
        /// Reuses the world-boss packet type and settle view; the round text passes m_dwGold and
        /// m_dwExtraIncome to the contribution format.
        /// </summary>
        private void DoPlayPVPGangBoss(CProto.CMD_DUNGEON_REFRESHSC proto)
        {
            CProto.WorldBossDungeonRefresh result = proto.m_gangBossRefresh;
            if (result.m_bSettle != 0)
            {
                PVPWorldBossUIView.PopSettleInfo(result);
            }
            else
            {
                String szTip = String.Format(Localization.GetString("dungeon_pvp_worldboss_round_contribution"), result.m_dwGold, result.m_dwExtraIncome);
                UIMsgCenter.SystemNotify(szTip);
                UIMsgCenter.Notify(szTip);
            }
        }

        /// <summary>
        /// Branches on the battlefield sub-reason 0 to 7: 0 pops the settle view, 1 to 3 send
        /// contribution and provision texts to the system channel, 4 and 6 report fortress or
        /// castle state, 5 and 7 report a transfer naming the army group. Sub-reasons 4 to 7 use
        /// the notify channel; any other value shows nothing.
        /// </summary>
        private void DoPlayPVPBattleField(CProto.CMD_DUNGEON_REFRESHSC proto)
        {
            CProto.BattleFieldDungeonRefresh result = proto.m_battlefieldRefresh;
            if (result.m_bReason == 0)
            {
                PVPAGBattleUIView.PopSettleInfo(result);
            }
            else if (result.m_bReason == 1)
            {
                String szTips = String.Format(Localization.GetString("dungeon_pvp_bf_provision_gain"),
                                              result.m_wProvision, result.m_wContribution1, result.m_wCopper1);
                UIMsgCenter.SystemNotify(szTips);
            }
            else if (result.m_bReason == 2)
            {                
                String szTips = null;
                if (result.m_bWin != 0)
                {
                    string szName = System.Text.Encoding.UTF8.GetString(result.m_szName).Trim();
                    szTips = String.Format(Localization.GetString("dungeon_pvp_bf_win_contribution"), szName, result.m_wContribution2);
                }
                else
                {
                    szTips = String.Format(Localization.GetString("dungeon_pvp_bf_fail_contribution"), result.m_wContribution2);
                }
                
                if (!String.IsNullOrEmpty(szTips))
                    UIMsgCenter.SystemNotify(szTips);
            }
            else if (result.m_bReason == 3)
            {
                String szTips = String.Format(Localization.GetString("dungeon_pvp_bf_contribution"), 
                                              result.m_wContribution3, result.m_wCopper3);
                UIMsgCenter.SystemNotify(szTips);
            }
            else if (result.m_bReason == 4)
            {
                String szTips = null;
                if (result.m_bFortressState == 1)
                {
                    string szFortress = System.Text.Encoding.UTF8.GetString(result.m_szName).Trim();
                    szTips = String.Format(Localization.GetString("dungeon_pvp_bf_fortress_state1"), szFortress);
                }
                else if (result.m_bFortressState == 2)
                {
                    string szGang = System.Text.Encoding.UTF8.GetString(result.m_szName).Trim();
                    szTips = String.Format(Localization.GetString("dungeon_pvp_bf_fortress_state2"), szGang);
                }

                // szTips stays null when the fortress state is neither 1 nor 2, and then nothing
                // is sent.
                if (!String.IsNullOrEmpty(szTips))
                    UIMsgCenter.Notify(szTips);
            }
            else if (result.m_bReason == 5)
            {
                string szFortress = System.Text.Encoding.UTF8.GetString(result.m_szName).Trim();
                // The gang id is cast to int for the army-group lookup.
                ArmyGroupInfo agInfo = Module<ArmyGroupManager>.Instance.GetAGInfo((int)result.m_dwGang);
                String szTips = String.Format(Localization.GetString("dungeon_pvp_bf_fortress_transfer"), szFortress, agInfo.AGName);
                UIMsgCenter.Notify(szTips);
            }
            else if (result.m_bReason == 6)
            {
                String szTips = null;
                if (result.m_bCastleState == 1)
                {
                    string szCastle = System.Text.Encoding.UTF8.GetString(result.m_szName).Trim();
                    szTips = String.Format(Localization.GetString("dungeon_pvp_bf_castle_state1"), szCastle);
                }
                else if (result.m_bCastleState == 2)
                {
                    string szGang = System.Text.Encoding.UTF8.GetString(result.m_szName).Trim();
                    szTips = String.Format(Localization.GetString("dungeon_pvp_bf_castle_state2"), szGang);
                }

                // As with fortresses, castle states other than 1 and 2 leave szTips null and send
                // nothing.
                if (!String.IsNullOrEmpty(szTips))
                    UIMsgCenter.Notify(szTips);
            }
            else if (result.m_bReason == 7)
            {
                string szCastle = System.Text.Encoding.UTF8.GetString(result.m_szName).Trim();
                ArmyGroupInfo agInfo = Module<ArmyGroupManager>.Instance.GetAGInfo((int)result.m_dwGang);
                String szTips = String.Format(Localization.GetString("dungeon_pvp_bf_castle_transfer"), szCastle, agInfo.AGName);
                UIMsgCenter.Notify(szTips);
            }
        }

        private void DoPlayPVPLordBoss(CProto.CMD_DUNGEON_REFRESHSC proto)
        {
            // Passes true for any nonzero notify flag.
            PVPLordBossUIView.PopSettleInfo(proto.m_bLordBossNotify == 0 ? false : true);
        }

        private void DoOwnerChange(CProto.CMD_DUNGEON_REFRESHSC proto)
        {
            // The comparison only skips a redundant write; the result matches assigning directly.
            if (proto.m_dwSceneOwner != _ownerId)
            {
                _ownerId = proto.m_dwSceneOwner;
            }
        }

        /// <summary>
        /// A nonzero m_bReverseBiter uses the biter text with the sufferer's name, otherwise the
        /// sufferer text with the biter's name. The text goes to both channels only when the
        /// decoded name and the localized format are non-empty, so an empty name array shows
        /// nothing.
        /// </summary>
        private void DoReverseDamage(CProto.CMD_DUNGEON_REFRESHSC proto)
        {
            string szName = null;
            string szTip = null;
            if (proto.m_bReverseBiter != 0)
            {
                szName = System.Text.Encoding.UTF8.GetString(proto.m_szRDSufferName);
                szTip = Localization.GetString("dungeon_reverse_damage_biter");
            }
            else
            {
                szName = System.Text.Encoding.UTF8.GetString(proto.m_szRDBiterName);
                szTip = Localization.GetString("dungeon_reverse_damage_suffer");
            }

            if (!String.IsNullOrEmpty(szName) && !String.IsNullOrEmpty(szTip))
            {
                String szContent = String.Format(szTip, szName, proto.m_dwReverseDamage);
                UIMsgCenter.Notify(szContent);
                UIMsgCenter.SystemNotify(szContent);
            }
        }
	}
}
