/*
 * Drives the world map screen as a Unity component reached through the static Instance. When its
 * UIBlock opens, OnUIToggle resets the sub-panels, rebuilds a tile lookup keyed by map id and a
 * SceneMap lookup copied from WorldmapModule. It then sets up either PVP mode (ownership bars,
 * owned and nearby tiles) or PVE mode (player position, lock and fly flags, quest markers,
 * auto-battle and elite queries). Selecting a tile moves the selection, picks the upper or lower
 * tips panel from the tile's depth, and updates the auto-battle buttons. The auto-battle panel's
 * AutoBattle handlers are subscribed to WorldmapModule events when it opens and removed when it or
 * the map closes, so the two must stay paired. Most methods index _allObjectDict, _mapDict and the
 * selected or player tile, so they rely on an opening having run first.
 */
using System.Collections;
using System.Collections.Generic;

using Assets.Core;
using Assets.Core.Helper;

using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.EquipModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.GameLogic.Data;

using CProto;

using UnityEngine;

public class WorldMapView : MonoBehaviour {

	public const int Ratio = 60;
	/// <summary>
	/// Both tile arrays are sized _mapTileCount + 1, giving 31 slots (indices 0 to 30), which
	/// matches the inclusive loop bound in InitialObject.
	/// </summary>
	private static uint _mapTileCount = 30;
	/// <summary>
	/// Set in Awake; OpenAutoDoAll reads it to check whether the map block is open.
	/// </summary>
	public static WorldMapView Instance;

	public GameObject AirShipMap;
	/// <summary>
	/// Slot 0 is registered in InitialObject under the main city id instead of its own mapID
	/// whenever a main city exists. Every other filled slot is registered under its mapID.
	/// </summary>
	public WorldMapTile[] MapTiles = new WorldMapTile[_mapTileCount + 1];
	public MeshCollider[] MeshGroup = new MeshCollider[_mapTileCount + 1];
	public Dictionary<uint, SceneMap> MapDict {get{return _mapDict;}}
	public Camera CameraMap;
	public BoxCollider MsgBtnClose;
	public BoxCollider EnterBtn;

	public GameObject PVPQueryBtn;
	public GameObject PVPStateTips;
	public UILabel StateTipLabel;
	public bool IsPVP { get {return _isPVP;} }

	private List<MeshCollider> _meshGroup = new List<MeshCollider>();
	/// <summary>
	/// Rebuilt on each opening from WorldmapModule.SceneMaps and keyed by SceneMap.Id. The lock,
	/// fly, tips and auto-battle code index it with tile ids, so each tile id needs a matching
	/// scene map.
	/// </summary>
	private Dictionary<uint, SceneMap> _mapDict = new Dictionary<uint, SceneMap>();
	private List<WMDragCamera> _allGB;
	private SceneMap[] _tempArray;
	private int _mainCityCount;
	private string _preMapTile = "MapTile";
	/// <summary>
	/// Tile lookup by map id, cleared and refilled on each opening; Dictionary.Add throws if two
	/// filled slots share a key.
	/// </summary>
	private Dictionary<uint, WorldMapTile> _allObjectDict = new Dictionary<uint, WorldMapTile>();
	/// <summary>
	/// Assigned only when slot 0 is filled and the module has a main city at opening time;
	/// otherwise it keeps its earlier value, 0 at first.
	/// </summary>
	private uint _mainCityID;

	/// <summary>
	/// Survives between openings so RefreshPlayerProperty can clear the player flag on the tile the
	/// player stood on last time.
	/// </summary>
	private SceneMap _oldPlayerScene;
	private SceneMap _playerScene;
	private WorldMapTile _oldSelectedMapTile;
	/// <summary>
	/// Null after each opening until a tile is selected. Several methods fall back to the player
	/// tile or skip work when it is null.
	/// </summary>
	public WorldMapTile _currentSelectedMapTile;
	private WorldMapTile _currentPlayerTile;
	private GameObject _player;

	public GameObject questionShow;
	public GameObject eliteQuestionShow;
	public GameObject blackHole;
	public GameObject AutoDoAll;
	public GameObject AnchorBottomRight;
	public GameObject AutoDoAllUpBtn;
	public GameObject AutoDoAllDownBtn;
	public AutoBattle.AutoBattleState currentState = AutoBattle.AutoBattleState.OnStart;
	/// <summary>
	/// Stays -1 until an elite chapter is chosen through OnAutoDoElite or OnClickEliteTitle; it is
	/// the chapter sent with every elite auto-battle request.
	/// </summary>
	public short currentChapterId = -1;

	private bool _upOpen;
	/// <summary>
	/// Records which kind of accelerate message box is pending. OnMsgBoxResult reads it to decide
	/// whether YES means pay gold or open the recharge screen, and then clears it.
	/// </summary>
	private bool _isUseGold = false;

	public CheckBoxControl checkBoxControl;

	/// <summary>
	/// AutoBattleStart sends the elite request when this is true. OnAutoDoElite and
	/// OnClickEliteTitle set it, and OnAutoDoAll clears it.
	/// </summary>
	public bool isElite = false;
	public List<int> eliteCopyList = null;

	public uint mapID;
	private bool _isTeach = false;
	/// <summary>
	/// When true, accelerating asks for confirmation first. It is reloaded from
	/// GameSettingModule.WorldMapHint whenever the auto-battle panel opens, and written back after
	/// each accelerate box.
	/// </summary>
	private bool _isHint = true;
	private bool _isPVP;
	public bool IsTeach {
		get {return _isTeach;}
		set {_isTeach = value;}
	}
	public bool Hint {set{_isHint = value;}}

	public GameObject CompeteBox;

	public TweenPosition PlayerTW;
	public TweenScale PlayerScale;
	public Animation PlayerAM;

	public TweenPosition CameraTW;

	private GameObject msg;
	private GameObject msgLabel;
	private GameObject msgBtnOk;
	private GameObject msgBtnClose;

	public Material askMaterial;

	private AutoBattle _autoBattle;

	private int _bagCount;
	private int _emptyCount;

	public GameObject tipsUp;
	public GameObject tipsDown;

	/// <summary>
	/// Hides the PVE controls until an opening decides the mode: the enter button is scaled to
	/// zero, and the airship map and main city tile are deactivated.
	/// </summary>
	void Awake () {
		Instance = this;
		DisablePVE(false);
	}

	public int EmptyBagCount() {
		this._emptyCount = Module<ItemBag>.Instance.Container.GetEmptyCount();
		return this._emptyCount;
	}

	public void InitialTips() {
		DisplayTips(false, false);
	}

	/// <summary>
	/// Runs on every opening, so _autoBattle stays null until the map has opened once. The running
	/// flag is copied from the module so an auto battle still in progress is reflected.
	/// </summary>
	public void InitialAutoDoAll() {
		AutoDoAll.SetActiveRecursively(false);
		_autoBattle = AutoDoAll.GetComponent<AutoBattle>();
		_autoBattle.IsRuning = Module<WorldmapModule>.Instance.IsAutoBattle;
	}

	/// <summary>
	/// Each opening starts from the same hidden state whatever mode was used last: no teaching
	/// flag, and no PVP button, state tip, compete box, auto-battle panel, question markers or
	/// tips.
	/// </summary>
	private void InitialSubSystem() {
		IsTeach = false;
		PVPQueryBtn.SetActiveRecursively(false);
		PVPStateTips.SetActiveRecursively(false);
		CompeteBox.SetActiveRecursively(false);
		InitialAutoDoAll();
		InitialQuestion();
		InitialTips();
	}

	private void InitialObject() {
		this._currentSelectedMapTile = null;
		this._oldSelectedMapTile = null;

		// Clearing first lets the loop use Add again on each opening without duplicate-key
		// exceptions for the same tiles.
		this._allObjectDict.Clear();
		for (uint i = 0; i <= _mapTileCount; i++) {
			if (this.MapTiles[i] != null) {
				if (i == 0 && Module<WorldmapModule>.Instance.MainCity != null) {
					this._mainCityID = Module<WorldmapModule>.Instance.MainCity.Id;
					this._allObjectDict.Add(this._mainCityID, this.MapTiles[i]);
				} else {
					// Slot 0 also lands here when the module has no main city, keyed by the tile's
					// own mapID. Empty slots are only logged.
					this._allObjectDict.Add((uint)this.MapTiles[i].mapID, this.MapTiles[i]);
				}
			} else {
				Debug.Log("eachmap is null");
			}
		}
	}

	/// <summary>
	/// Searches only while this object is active, and looks for a child named "blackhold",
	/// including inactive children.
	/// </summary>
	public void SetBlackholeEffShow(bool bShow) {
		if (this.gameObject.active) {
			Transform kTrans = WelnoRio.GetChildRecursivelyIncludeInActive(this.gameObject, "blackhold");
			if (kTrans) {kTrans.gameObject.SetActiveRecursively(bShow);}
		}
	}

	/// <summary>
	/// When the map opens during equipment navigation, that state is turned into the NavingToMap
	/// flag. CheckOpenAssembleUI reads that flag when the map closes.
	/// </summary>
	void CheckAssembleNaving() {
		if (Module<EquipManager>.Instance.Naving) {
			Module<EquipManager>.Instance.NavingToMap = true;
			Module<EquipManager>.Instance.Naving = false;
		}
	}

	/// <summary>
	/// Called last in CloseWorldMap, so the assemble screen reopens only if the player is back in
	/// the main city.
	/// </summary>
	void CheckOpenAssembleUI() {
		if (Module<EquipManager>.Instance.NavingToMap && Module<WorldmapModule>.Instance.InMainCity()) {
			MainUI.Instance.ShowUIBlock("EquipAssemble");
		}
	}

	/// <summary>
	/// Handles both the opening and the closing of the block; CheckEliteTeaching at the end runs in
	/// either case.
	/// </summary>
	IEnumerator OnUIToggle(UIBlock ui) {
		if (ui.Opened) {
			CheckAssembleNaving();
			SpyBehavior.PostBehavior("WorldMapOpen");
			// The PVP flag is fixed for this whole opening. On closing, the module flag is reset,
			// so the next opening is PVE unless the module sets PVP again.
			_isPVP = Module<WorldmapModule>.Instance.InPVP;
			SetBlackholeEffShow(false);
			Debug.Log("开始刷新状态");
			this.InitialSubSystem();
			// Every later step here indexes _allObjectDict, so InitialObject's tile lookup has to
			// be in place before the map data and mode setup run.
			yield return this.StartCoroutine("InitialObject");
			IntialMapDataManage();
			Module<WorldmapModule>.Instance.FireWorldMapOpenEvent(false);
			if (this._isPVP) {
				this.InitialPVP();
			} else {
				// Passing true makes the PVE controls visible: the enter button is scaled back to
				// one, and the airship map and main city tile are activated.
				this.DisablePVE(true);
				this.InitialOpenedMap();
				this.RefreshMapMark();
				string temp = this.GetBagInfo();
				this.AutoBattleQueryRuning();
				this.QueryEliteInfo();
			}
		} else {
			// Closing: PVP unsubscribes the tile refresh and removes bars; PVE removes the
			// auto-battle subscriptions and hides the panel.
			Module<WorldmapModule>.Instance.FireWorldMapOpenEvent(true);
			if (this._isPVP) {
				Module<WorldmapModule>.Instance.refreshPVPMapInfoEvent -= this.RefreshPVPTile;
				this.DisMapBar();
			} else {
				// The panel is activated only by OpenAutoDoAll, which also adds the handlers, so
				// an active panel means the handlers are subscribed.
				if (AutoDoAll.active) {
					// Before the map first opens _autoBattle is null and no handler was added.
					if (_autoBattle != null) {
						Module<WorldmapModule>.Instance.autoBattleStartEvent -= this._autoBattle.AutoBattleStart;
						Module<WorldmapModule>.Instance.autoBattleMonsterEvent -= this._autoBattle.AutoBattleMonster;
						Module<WorldmapModule>.Instance.autoBattleOpenEvent -= this._autoBattle.AutoBattleOpen;
						Module<WorldmapModule>.Instance.autoBattleStopEvent -= this._autoBattle.AutoBattleStop;
						Module<WorldmapModule>.Instance.autoBattleGainEvent -= this._autoBattle.AutoBattleGain;
						Module<WorldmapModule>.Instance.autoBattleFinishEvent -= this._autoBattle.AutoBattleFinish;
						Module<WorldmapModule>.Instance.autoBattleAccelerateEvent -= this._autoBattle.AutoBattleAccelerate;
					}
					AutoDoAll.SetActiveRecursively(false);
				}
				if (Module<TeachingManager>.Instance.Prompt == PromptType._assemble) {
					Module<TeachingManager>.Instance.UpdatePrompt();
				}
			}
			// Clears the module's PVP flag after either mode closes.
			Module<WorldmapModule>.Instance.InPVP = false;
		}

		CheckEliteTeaching(ui.Opened);
	}

	/// <summary>
	/// Enters PVP mode: hides the PVE controls, creates a bar on every tile except the main city,
	/// and asks for map info by the player's gang id.
	/// </summary>
	private void InitialPVP() {
		DisablePVE(false);
		Player player = Module<CharacterManager>.Instance.MasterPlayer();
		// Subscribing before the request ensures the reply's refresh event reaches RefreshPVPTile;
		// the close branch of OnUIToggle removes this handler.
		Module<WorldmapModule>.Instance.refreshPVPMapInfoEvent += this.RefreshPVPTile;
		Module<WorldmapModule>.Instance.RequestPVPMapInfo(player.GetAttribute(CONSTANT.LIFEATT_GANG_ID));
		foreach (uint key in this._allObjectDict.Keys) {
			if (key != Module<WorldmapModule>.Instance.MainCity.Id)
				this._allObjectDict[key].CreateBar();
		}
	}

	/// <summary>
	/// The flag reads as "show PVE". True sets the enter button scale to one and activates the
	/// airship map; false scales the button to zero and hides the map. The main city tile follows
	/// only when the module and main city exist and slot 0 is filled.
	/// </summary>
	private void DisablePVE(bool disable) {
		if (disable) {
			this.EnterBtn.gameObject.transform.localScale = Vector3.one;
		} else {
			this.EnterBtn.gameObject.transform.localScale = Vector3.zero;
		}
		AirShipMap.SetActiveRecursively(disable);
		if (Module<WorldmapModule>.Instance != null
		    && Module<WorldmapModule>.Instance.MainCity != null
		    && this.MapTiles[0] != null) {
			this.MapTiles[0].gameObject.SetActiveRecursively(disable);
		}
	}

	/// <summary>
	/// Shows the query button in the ENTER and FIGHT_AFTER_NOTICE states; only FIGHT_AFTER_NOTICE
	/// also shows the rest-state tip. Any other state hides both.
	/// </summary>
	public void RefreshPVPTile() {
		if (Module<WorldmapModule>.Instance.CurrentPVPState == (int)ARMYGROUP_STATE.ENTER ||
		    Module<WorldmapModule>.Instance.CurrentPVPState == (int)ARMYGROUP_STATE.FIGHT_AFTER_NOTICE) {
			this.PVPQueryBtn.SetActiveRecursively(true);
			if (Module<WorldmapModule>.Instance.CurrentPVPState == (int)ARMYGROUP_STATE.FIGHT_AFTER_NOTICE) {
				StateTipLabel.text = Localization.GetString("armygroup_rest_state");	
				PVPStateTips.SetActiveRecursively(true);
			}
		} else {
			this.PVPQueryBtn.SetActiveRecursively(false);
			this.PVPStateTips.SetActiveRecursively(false);
		}
		// Every tile is first reset to state 0. Owned maps are then set to 1 and nearby maps to 2,
		// so a map in both lists ends at 2.
		if (this._allObjectDict.Keys.Count > 0) {
			foreach (WorldMapTile tile in _allObjectDict.Values) {
				tile.ResetPVPTile(0, null);
			}
			// The tile key is the map's BaseData.ID minus 10100; for example, an ID of 10107 looks
			// up tile key 7. A key with no tile throws from the indexer.
			for (int i = 0; i < Module<WorldmapModule>.Instance.OwnMaps.Count; i++) {
				this._allObjectDict[(uint)(Module<WorldmapModule>.Instance.OwnMaps[i].BaseData.ID - 10100)].
					ResetPVPTile(1, Module<WorldmapModule>.Instance.OwnMaps[i]);						
			}
			for (int i = 0; i < Module<WorldmapModule>.Instance.NearMaps.Count; i++) {	
				this._allObjectDict[(uint)(Module<WorldmapModule>.Instance.NearMaps[i].BaseData.ID - 10100)].
					ResetPVPTile(2, Module<WorldmapModule>.Instance.NearMaps[i]);		
			}	
		}
	}
	
	/// <summary>
	/// Removes the bars InitialPVP created, skipping tiles that have been destroyed.
	/// </summary>
	private void DisMapBar() {
		if (this._allObjectDict.Values.Count > 0) {
			foreach (WorldMapTile tile in _allObjectDict.Values) {
				if (tile != null) {
					tile.DisBar();
				}
			}
		}
	}


	public void CheckBidTile() {
	}

	/// <summary>
	/// Reads the open flag of the UIBlock on this same object.
	/// </summary>
	public bool Opened() {
		UIBlock block = this.GetComponent<UIBlock>();
		return block.Opened;
	}

	/// <summary>
	/// Acts only while the elite prompt is active and the "blackhole" object exists. On a PVE
	/// opening it points the prompt at that object; on a close or in PVP it advances the prompt and
	/// closes it.
	/// </summary>
	public void CheckEliteTeaching(bool bOpen) {
		TeachingManager manager = Module<TeachingManager>.Instance;
		if (manager.Prompt == PromptType._elite) {
			GameObject black = GameObject.Find("blackhole");
			if (black != null) {
				if (bOpen && !this._isPVP) {
					Module<TeachingManager>.Instance.showHorizonPrompt(black, 155, showMode._left);
					manager.setHorizonText(Localization.GetString("teach_elite_go"));
				} else {
					manager.UpdatePrompt();
					Module<TeachingManager>.Instance.closeHorizonPrompt(black);
				}
			}
		}
	}

	private void InitialQuestion() {
		this.EnableQuestion(false);
		this.EnableEliteQuestion(false);
	}

	private void EnableQuestion(bool para) {
		if(this.questionShow)this.questionShow.SetActiveRecursively(para);
	}

	/// <summary>
	/// The elite marker is never shown in PVP; when shown, its animation is played and set to loop.
	/// </summary>
	private void EnableEliteQuestion (bool para) {
		if(this.eliteQuestionShow) {
			this.eliteQuestionShow.SetActiveRecursively(para && !this._isPVP);
			if (para && !this._isPVP) {
				Animation anim = eliteQuestionShow.GetComponent<Animation>();
				anim.Play();
				anim.wrapMode = WrapMode.Loop;
			}
		}
	}

	/// <summary>
	/// Returns true at the first quest in the Finished state whose map resolves to a dungeon of
	/// type Elite. It returns false when the quest manager or world map module is missing, or no
	/// quest matches.
	/// </summary>
	private bool EliteQuestExists() {
		bool ret = false;
		QuestManager qm = Module<QuestModule>.Instance.QuestMgr;
		WorldmapModule wm = Module<WorldmapModule>.Instance;
		if (qm != null && wm != null) {
			List<Quest> quests = new List<Quest>();
			qm.getQuestList(ref quests, false);
			foreach (Quest q in quests) {
				// 未提交且副本是精英
				if (q.Accomplish == (int)Quest.QuestState.Finished && q.QuestDataObject != null) {
					short mapId = q.QuestDataObject.QuestMapID;
					short dungeonId = wm.GetDungeonIdByMapId(mapId);
					DungeonData dd = DungeonDataMgr.Instance._dungeonDataMgr.GetData(dungeonId) as DungeonData;
					if (dd != null && dd.dungeonType == DungeonType.Elite) {
						ret = true;
						break;
					}
				}
			}
		}
		return ret;
	}

	/// <summary>
	/// Copies every scene map from the module into _mapDict by Id; a null or empty array leaves the
	/// dictionary empty.
	/// </summary>
	private void IntialMapDataManage() {
		this._mapDict.Clear();

		this._mainCityCount = 1;

		if (Module<WorldmapModule>.Instance.SceneMaps != null && Module<WorldmapModule>.Instance.SceneMaps.Length > 0) {
			foreach (SceneMap temp in Module<WorldmapModule>.Instance.SceneMaps) {
				Debug.Log(temp.Id);
				this._mapDict.Add(temp.Id, temp);
			}			
		}
	}

	/// <summary>
	/// Does nothing when the module has no current map. RefreshPlayerProperty must come first
	/// because RefreshLockProperty reads _currentPlayerTile.
	/// </summary>
	private void InitialOpenedMap() {
		if (Module<WorldmapModule>.Instance.CurrentMap == null) return;
		this.RefreshPlayerProperty();
		this.RefreshLockProperty();
		this.RefreshFlyProperty();
	}

	/// <summary>
	/// A current scene with no tile, such as a scene off the map, puts the player marker on the
	/// main city tile instead.
	/// </summary>
	private void RefreshPlayerProperty() {
		this._playerScene = Module<WorldmapModule>.Instance.CurrentMap;	
		if (!this._allObjectDict.ContainsKey(this._playerScene.Id) && Module<WorldmapModule>.Instance.MainCity != null) {
			this._currentPlayerTile = this._allObjectDict[Module<WorldmapModule>.Instance.MainCity.Id];
		} else {
			this._currentPlayerTile = this._allObjectDict[this._playerScene.Id];
		}
		// Both branches mark and display the player tile. Only when the scene changed since the
		// last opening is the old tile cleared and the scene remembered: moving from map 3 to map
		// 5 marks tile 5 and sets tile 3 isPlayer false.
		if (this._playerScene == this._oldPlayerScene) {
			this._currentPlayerTile.isPlayer = true;
			this._currentPlayerTile.isLock = false;
			this._currentPlayerTile.DisplayPlayer();
		} else {
			this._currentPlayerTile.isPlayer = true;
			this._currentPlayerTile.isLock = false;
			this._currentPlayerTile.DisplayPlayer();
			// The old scene may have no tile of its own (it fell back to the main city), so the
			// lookup is guarded.
			if (this._oldPlayerScene != null && this._allObjectDict.ContainsKey(this._oldPlayerScene.Id)) {
				WorldMapTile oldPlayerTile = this._allObjectDict[this._oldPlayerScene.Id];
				oldPlayerTile.isPlayer = false;
				oldPlayerTile.isLock = false;
			}
			this._oldPlayerScene = this._playerScene;
		}
	}

	/// <summary>
	/// The player's tile and the main city tile are always unlocked. Every other tile takes its
	/// lock state from the matching SceneMap.Unlock and redraws its lock.
	/// </summary>
	private void RefreshLockProperty() {
		foreach (uint id in this._allObjectDict.Keys) {
			if (id == this._currentPlayerTile.mapID) {
				this._currentPlayerTile.isLock = false;
				this._allObjectDict[this._mainCityID].isLock = false;
			} else if (id == this._mainCityID) {
				this._currentPlayerTile.isLock = false;
				this._allObjectDict[this._mainCityID].isLock = false;
			} else {
				if (this._mapDict[id].Unlock) {
					this._allObjectDict[id].isLock = false;
					this._allObjectDict[id].DisplayLock();
				} else {
					this._allObjectDict[id].isLock = true;
					this._allObjectDict[id].DisplayLock();
				}
			}
		}
	}

	/// <summary>
	/// isFly mirrors SceneMap.Open for every tile, the main city key included.
	/// </summary>
	private void RefreshFlyProperty() {
		foreach (uint id in this._allObjectDict.Keys) {
			if (this._mapDict[id].Open) {
				this._allObjectDict[id].isFly = true;
			} else {
				this._allObjectDict[id].isFly = false;
			}
		}
	}

	/// <summary>
	/// Selects the tile whose id is in the public mapID field, with 0 meaning the main city. An id
	/// with no tile is ignored, and PVP does nothing.
	/// </summary>
	public void SelectMapTile() {
		if (_isPVP) {

		} else {
			if (this.mapID != 0) {
				if (this._allObjectDict.ContainsKey(this.mapID)) {
					this.RefreshSelectMapInfo(this.mapID);
				}
			} else {
				this.RefreshSelectMapInfo(this._mainCityID);
			}
		}
		Debug.Log(this._currentSelectedMapTile);
	}

	/// <summary>
	/// Order matters here: DisplayTips must show the chosen panel before RefreshAutoBattleEnable,
	/// because ResetAutoBattlePosition decides which auto button to show from the tips panels'
	/// active state.
	/// </summary>
	private void RefreshSelectMapInfo(uint para) {
		this.RefreshSelectedMapTile(para);
		this._upOpen = this.UporDown(this._currentSelectedMapTile);
		this.RefreshMapTips(this._upOpen, para);
		this.DisplayTips(this._upOpen, !this._upOpen);
		// Players of level 6 or above get no enter-button hint, and no prompt is closed here for
		// them.
		this.RefreshAutoBattleEnable();
		TeachingManager manager = Module<TeachingManager>.Instance;
		Player player = Module<CharacterManager>.Instance.MasterPlayer();
		int iLevel = (int)player.GetAttribute(CONSTANT.LIFEATT_LEVEL);
		// The click hint on the enter button is shown only to players of level 5 or less.
		if (iLevel <= 5) {
			GameObject main = EnterBtn.gameObject;
			Module<TeachingManager>.Instance.showHorizonPrompt(main, 130, showMode._left);
			manager.setHorizonText(Localization.GetString("teach_click"));
		}
	}

	/// <summary>
	/// In PVP only the bidding screen is closed. In PVE the selected tile, or the player tile when
	/// nothing is selected, is reset first.
	/// </summary>
	public void CloseWorldMap() {
		SpyBehavior.PostBehavior("UICloseWorldMap");
		if (_isPVP) {
			MainUI.Instance.ShowUIBlock("BiddingUI", false);			
		} else {
			if (this._currentSelectedMapTile == null) {
				this._currentPlayerTile.ResetMethod();
			} else {
				this._currentSelectedMapTile.ResetMethod();
			}
			
			bool isAuto = Module<WorldmapModule>.Instance.IsAutoBattle;
			bool isElite = Module<WorldmapModule>.Instance.IsElite;

			// While the auto-battle panel is open and a normal or elite auto battle is running,
			// closing the map warps the player back to the main city if they are elsewhere.
			if ( this.AutoDoAll.active)
			{
				if ( isAuto || isElite)
				{
					if (!Module<WorldmapModule>.Instance.InMainCity()) 
		            {
			            Module<WorldmapModule>.Instance.WarpMainCity();
					}
				}
			}
			
			// Re-enables the black hole collider that EnableCollider(false) may have turned off.
			GameObject BlackHole = GameObject.Find("blackhole");
			if (BlackHole != null)
			{
				MeshCollider mesh = BlackHole.GetComponent<MeshCollider>();
				mesh.enabled =true;
			}
		}
		MainUI.Instance.ShowUIBlock("WorldMap", false);
		MainUI.Instance.showMainUIbyMaster();
		// Runs after the main UI is restored, so the assemble screen opens on top of it.
		CheckOpenAssembleUI();
	}

	/// <summary>
	/// The main city tile (mapID 0) and maps that are not Sweepable never show an auto-battle
	/// button; other maps get the normal placement.
	/// </summary>
	private void RefreshAutoBattleEnable() {
		this.RefreshAutoBattleState();
		if (this._currentSelectedMapTile != null) {
			if (this._currentSelectedMapTile.mapID == 0 ||
			    !this._mapDict[(uint)this._currentSelectedMapTile.mapID].Sweepable) {
				this.AutoDoAllUpBtn.SetActiveRecursively(false);
				this.AutoDoAllDownBtn.SetActiveRecursively(false);
			} else {
				this.ResetAutoBattlePosition();
			}
		}
	}

	private void DisplayTips(bool upOpen, bool downOpen) {
		if (_isPVP ) {
			tipsUp.SetActiveRecursively(false);
			tipsDown.SetActiveRecursively(false);
		} else {
			tipsUp.SetActiveRecursively(upOpen);
			tipsDown.SetActiveRecursively(downOpen);			
		}
	}

	/// <summary>
	/// Tiles whose location point has local z at or above -2 use the upper tips panel. For example,
	/// z = -1.5 gives true (upper), and z = -3 gives false (lower).
	/// </summary>
	private bool UporDown(WorldMapTile tile) {
		float location = tile.locationPoint.transform.localPosition.z;
		if (location >= -2) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// The check box picks the run size. Result1 needs 5 SP at rate 1, Result2 needs 30 SP at rate
	/// 6, and Result3 needs 60 SP at rate 12, so the SP needed is 5 × rate. Too little SP, for
	/// example 25 with Result2, opens the buy-SP box and starts nothing. Any other selection does
	/// nothing.
	/// </summary>
	public void AutoBattleStart() {
		bool goOn = false;
		int costRate = 1;
		int strength = (int)Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_SP);
		// Only the normal map request carries costRate; the elite request sends just the chapter
		// id.
		switch (this.checkBoxControl.Selected) {
		case CheckBoxControl.SelectResult.Result1:
			if (strength < 5) {
				UIMsgCenter.MsgBox(Localization.GetString("autobattle_hintstrength"), UIMsgBox.ButtonType.YESNO, EnsureSP);
			} else {
				goOn = true;
			}
			break;
		case CheckBoxControl.SelectResult.Result2:
			costRate *= 6;
			if (strength < 30) {
				UIMsgCenter.MsgBox(Localization.GetString("autobattle_hintstrength"), UIMsgBox.ButtonType.YESNO, EnsureSP);
			} else {
				goOn = true;
			}
			break;
		case CheckBoxControl.SelectResult.Result3:
			costRate *= 12;
			if (strength < 60) {
				UIMsgCenter.MsgBox(Localization.GetString("autobattle_hintstrength"), UIMsgBox.ButtonType.YESNO, EnsureSP);
			} else {
				goOn = true;
			}
			break;
		default:
			break;
		}
		
		// Checked in order: elite chapter, no selection (also resets the panel), main city or
		// unsweepable map (notice only), otherwise a START request for the selected map.
		if (goOn) {
			if (isElite) {
				Module<WorldmapModule>.Instance.AutoBattleElite(this.currentChapterId, (int)BATTLESTAGETYPE.START);
			} else if (this._currentSelectedMapTile == null) {
				UIMsgCenter.Notify(Localization.GetString("autobattle_notifynomap"), false);
				_autoBattle.ResetBaseInfo();
			} else if (this._currentSelectedMapTile.mapID == 0 ||
			           !this._mapDict[(uint)this._currentSelectedMapTile.mapID].Sweepable) {
				UIMsgCenter.Notify(Localization.GetString("autobattle_notifynosweepable"), false);
			} else {
				Module<WorldmapModule>.Instance.AutoBattle(this._currentSelectedMapTile.mapID, (int)BATTLESTAGETYPE.START, costRate);
			}
		}
	}

	/// <summary>
	/// Answering YES to the low-SP box opens the SP purchase through MasterInfoView.
	/// </summary>
	private void EnsureSP(UIMsgBox.Result result) {
		if (result.ResultID == UIMsgBox.ResultID.YES) {
			MasterInfoView.Instance.AddSP();
		}
	}

	/// <summary>
	/// While an auto battle runs, the request carries the fixed id 1 instead of a tile id.
	/// Otherwise it uses the selected tile, and with no selection nothing is sent. The finish, gain
	/// and monster queries below follow the same rule.
	/// </summary>
	public void AutoBattleEnd() {
		if (Module<WorldmapModule>.Instance.IsAutoBattle) {
			Module<WorldmapModule>.Instance.AutoBattle(1, (int)BATTLESTAGETYPE.CANCEL, 0);
		} else {
			if (this._currentSelectedMapTile != null) {
				Module<WorldmapModule>.Instance.AutoBattle(this._currentSelectedMapTile.mapID, (int)BATTLESTAGETYPE.CANCEL, 0);
			}
		}
	}

	public void AutoBattleFinish() {
		if (Module<WorldmapModule>.Instance.IsAutoBattle) {
			Module<WorldmapModule>.Instance.AutoBattle(1, (int)BATTLESTAGETYPE.FINISH, 0);
		} else {
			if (this._currentSelectedMapTile != null) {
				Module<WorldmapModule>.Instance.AutoBattle(this._currentSelectedMapTile.mapID, (int)BATTLESTAGETYPE.FINISH, 0);
			}
		}
	}

	public void AutoBattleQueryGain() {
		if (Module<WorldmapModule>.Instance.IsAutoBattle) {
			Module<WorldmapModule>.Instance.AutoBattle(1, (int)BATTLESTAGETYPE.QUERY_BOUTY, 0);
		} else {
			if (this._currentSelectedMapTile != null) {
				Module<WorldmapModule>.Instance.AutoBattle(this._currentSelectedMapTile.mapID, (int)BATTLESTAGETYPE.QUERY_BOUTY, 0);
			}
		}
	}

	public void AutoBattleQueryMonsterElite() {
		Module<WorldmapModule>.Instance.AutoBattleElite(this.currentChapterId, (int)BATTLESTAGETYPE.QUERY_MONSTER);
	}

	public void AutoBattleQueryMonster() {

		if (Module<WorldmapModule>.Instance.IsAutoBattle) {
			Module<WorldmapModule>.Instance.AutoBattle(1, (int)BATTLESTAGETYPE.QUERY_MONSTER, 0);
		} else {
			if (this._currentSelectedMapTile != null) {
				Module<WorldmapModule>.Instance.AutoBattle(this._currentSelectedMapTile.mapID, (int)BATTLESTAGETYPE.QUERY_MONSTER, 0);
			}
		}
	}

	/// <summary>
	/// Sent on every PVE opening with id 1, whatever the selection, to learn whether an auto battle
	/// is already running.
	/// </summary>
	public void AutoBattleQueryRuning() {
		Module<WorldmapModule>.Instance.AutoBattle(1, (int)BATTLESTAGETYPE.QUERY_MONSTER, 0);
	}

	public void QueryEliteInfo() {
		Module<WorldmapModule>.Instance.EliteCopyInst.RequestWorldMapEliteInfo();
	}

	/// <summary>
	/// The gold cost is the remaining seconds divided by 60 and rounded up; for example, 125
	/// seconds gives ceil(2.08) = 3. With enough gold, it either confirms through a check-box
	/// dialog or accelerates at once when hints are off. Without enough gold, it offers recharging.
	/// Unlike AutoBattleStart, both boxes are tied to this object, and OnMsgBoxResult acts on
	/// _isUseGold.
	/// </summary>
	public void AutoBattleAccelerate() {
		int sliver = (int)Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_GOLD);
		// Despite its name this holds the gold cost in whole minutes, not seconds.
		int seconds = Mathf.CeilToInt(this._autoBattle.leftSeconds / 60.0f);
		if (seconds <= sliver) {
			if (this._isHint) {
				string hint = string.Format(Localization.instance.Get("autobattle_notifyusemoney"), seconds);
				UIMsgCenter.MsgBox(hint, UIMsgBox.ButtonType.YESNO_CHECK, this.gameObject);
				this._isUseGold = true;
			} else {
				Module<WorldmapModule>.Instance.AutoBattle(1, (int)BATTLESTAGETYPE.ACCELERATE, 0);
			}
		} else {
			string hint = string.Format(Localization.instance.Get("autobattle_notifynomoney"), seconds);
			UIMsgCenter.MsgBox(hint, UIMsgBox.ButtonType.YESNO, this.gameObject);
			this._isUseGold = false;
		}
	}

	/// <summary>
	/// A YES on the pay box accelerates; a YES on the no-gold box toggles the recharge screen.
	/// </summary>
	private void OnMsgBoxResult(UIMsgBox.Result result) {
		if (result.ResultID == UIMsgBox.ResultID.YES) {
			if (this._isUseGold) {
				if (this._currentSelectedMapTile == null) {
					Module<WorldmapModule>.Instance.AutoBattle(1, (int)BATTLESTAGETYPE.ACCELERATE, 0);
				} else {
					Module<WorldmapModule>.Instance.AutoBattle(1, (int)BATTLESTAGETYPE.ACCELERATE, 0);
				}
				// Ticking the box's check suppresses future confirmations; a NO on the pay box
				// keeps them on.
				this._isHint = !result.Checked;
			} else {
				MainUI.Instance.ToggleUIBlock("Recharge");
			}
		} else {
			if (this._isUseGold) {
				this._isHint = true;
			}
		}
		// Runs for every answer: the pending kind is cleared, and the hint choice is saved to the
		// game settings.
		this._isUseGold = false;
		Module<GameSettingModule>.Instance.WorldMapHint = this._isHint;
	}

	/// <summary>
	/// Throws when para has no tile, so callers check ContainsKey or pass the main city id. The
	/// previous tile's wait is cancelled before the new one waits; reselecting the same tile
	/// cancels and restarts it.
	/// </summary>
	private void RefreshSelectedMapTile(uint para) {
		this._currentSelectedMapTile = this._allObjectDict[para];
		if (this._oldSelectedMapTile != null) {
			this._oldSelectedMapTile.CancelWait();
		}
		this._currentSelectedMapTile.WaitVerify();
		this._oldSelectedMapTile = this._currentSelectedMapTile;
	}

	/// <summary>
	/// True fills the upper tips panel and false the lower one, using the SceneMap name and
	/// description for id.
	/// </summary>
	private void RefreshMapTips(bool para, uint id) {
		WorldMapTips tips;
		if (para) {
			tips = this.tipsUp.GetComponent(typeof(WorldMapTips)) as WorldMapTips;
		} else {
			tips = this.tipsDown.GetComponent(typeof(WorldMapTips)) as WorldMapTips;
		}
		Debug.Log(this._mapDict[id].Name);
		tips.nameLabel.text = this._mapDict[id].Name;
		tips.describeLabel.text = this._mapDict[id].Description;
	}

	/// <summary>
	/// Forwards the end of the airship move to the selected tile's zoom; it does nothing without a
	/// selection.
	/// </summary>
	public void RefreshAirShipState() {
		Debug.Log("finish move");
		if (this._currentSelectedMapTile != null) {
			this._currentSelectedMapTile.ZoomIn();
		}
	}

	public void RefreshAnimation() {
		Debug.Log("zoom enter");
		if (this._currentSelectedMapTile != null) {
			this._currentSelectedMapTile.EndAnimation();
		}
	}

	/// <summary>
	/// With no current quest, the marker is cleared from the player tile.
	/// </summary>
	public void RefreshCurrentQuestion() {
		Quest currentQuest = QuickQuestController.Instance.CurrentQuest;
		if (currentQuest != null) {
			QuestData qd = currentQuest.QuestDataObject;
			// Accomplish 0 marks and selects the main city. Otherwise the quest's map is marked
			// when it has a tile and is selected only if unlocked; a quest map with no tile
			// changes nothing.
			if (currentQuest.Accomplish == 0) {
				Debug.Log("finish but not submit");
				this.EnableQuestion(true);
				this._allObjectDict[this._mainCityID].DisplayQuestion(true, questionShow);
				this.RefreshSelectMapInfo(this._mainCityID);
			} else {
				uint questMapID = (uint)qd.QuestMapID;
				if (this._allObjectDict.ContainsKey(questMapID)) {
					Debug.Log(questMapID);
					this.EnableQuestion(true);
					this._allObjectDict[questMapID].DisplayQuestion(true, questionShow);
					if (!this._allObjectDict[questMapID].isLock) {
						this.RefreshSelectMapInfo(questMapID);
					}
				}
			}
		} else {
			Debug.Log("question null!!!");
			this._currentPlayerTile.DisplayQuestion(false, questionShow);
		}
	}

	/// <summary>
	/// Picks the marker from the module's hint reason. PVP hides both markers, and unlisted reasons
	/// change nothing.
	/// </summary>
	public void RefreshMapMark() {
		if (_isPVP) {
			this.EnableEliteQuestion(false);
			this.EnableQuestion(false);
			return;
		}
		WorldmapModule.HintReason reason = Module<WorldmapModule>.Instance.Reason;
		Quest quest = QuickQuestController.Instance.CurrentQuest;
		switch (reason) {
		case WorldmapModule.HintReason.Question:
			{
				// askMaterial is shared with the material-map marker, so each reason sets its own
				// texture before showing it.
				Texture tex = ResourceMgr.Load("Textures/Exclamation", typeof(Texture)) as Texture;
				if (tex) {
					askMaterial.SetTexture("_MainTex", tex);
				}
				this.EnableEliteQuestion(EliteQuestExists());
				// With no current quest, or an accomplished one, the question marker is hidden.
				if (quest == null || quest.Accomplish == (int)Quest.QuestState.Accomplish) {
					this.EnableQuestion(false);
				} else {
					this.RefreshCurrentQuestion();
				}
				break;
			}
		case WorldmapModule.HintReason.EquipAssemble:
			this.RefreshMaterialMap();
			break;
		case WorldmapModule.HintReason.Null:
			this.EnableQuestion(false);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Shows a marker using the texture named after the current material under Textures/. Material
	/// map id 0 marks and selects the main city; an id with no tile does nothing.
	/// </summary>
	private void RefreshMaterialMap() {
		uint mapId = Module<EquipManager>.Instance.CurrentMaterialMapID;
		string materialName = null;

		materialName = Module<EquipManager>.Instance.CurrentMaterialName;

		Texture tex = ResourceMgr.Load("Textures/" + materialName, typeof(Texture)) as Texture;
		if (tex) {
			askMaterial.SetTexture("_MainTex", tex);
		}
		if (mapId == 0) {
			this.EnableQuestion(true);				
			this._allObjectDict[this._mainCityID].DisplayQuestion(true, questionShow);
			this.RefreshSelectMapInfo(this._mainCityID);
		} else if (this._allObjectDict.ContainsKey(mapId)) {
			this.EnableQuestion(true);
			this._allObjectDict[mapId].DisplayQuestion(true, questionShow);
			TeachingManager manager = Module<TeachingManager>.Instance;
			if (manager.Prompt == PromptType._assemble
			    && !this._allObjectDict[mapId].isLock) {
				// During the assemble prompt an unlocked material map is pointed at through the
				// scene object "Point" plus its id, for example "Point12", and it is not selected.
				// Outside the prompt, an unlocked map is selected, and a locked one only gets the
				// marker.
				string pointName = "Point"+mapId;
				GameObject point = GameObject.Find(pointName);
				Module<TeachingManager>.Instance.showHorizonPrompt(point, 130, showMode._right);
				manager.setHorizonText(Localization.GetString("teach_click"));
			} else if (!this._allObjectDict[mapId].isLock) {
				this.RefreshSelectMapInfo(mapId);
			}
		}				
	}

	/// <summary>
	/// The tile's enter logic receives the current empty bag slot count, refreshed just before the
	/// call.
	/// </summary>
	public void OnEnterMap() {
		SpyBehavior.PostBehavior("UIEnterWorldMap");
		if (this._currentSelectedMapTile != null) {
			this._currentSelectedMapTile.OnEnter(this.EmptyBagCount());
		} else {
			UIMsgCenter.Notify(Localization.GetString("worldmap_noenter"), false);
		}
	}

	/// <summary>
	/// Opens the normal auto-battle panel in place of the enter button and clears elite mode.
	/// </summary>
	public void OnAutoDoAll() {
		Debug.Log("active doall");
		// Subscribing happens before the monster query so the reply reaches the panel.
		OpenAutoDoAll();
		EnterBtn.gameObject.SetActiveRecursively(false);
		_autoBattle.InitialCellObjects();
		AutoBattleQueryMonster();
		ResetAutoBattlePosition();
		DisplayTips(false, false);
		isElite = false;
		_isHint = Module<GameSettingModule>.Instance.WorldMapHint;
		IsTeach = false;
		TeachingManager manager = Module<TeachingManager>.Instance;
		if (manager.Prompt == PromptType._assemble
		    && _currentSelectedMapTile.mapID == Module<EquipManager>.Instance.CurrentMaterialMapID) {
			Module<TeachingManager>.Instance.showHorizonPrompt(_autoBattle.btnStart, 130, showMode._right);
			manager.setHorizonText(Localization.GetString("teach_worldmap_start"));
		}
		ResetTeaching(false);
	}

	/// <summary>
	/// Does nothing unless the map block is open. Each call adds one more subscription per event,
	/// so it must be balanced by CloseAutoBattle or by closing the map.
	/// </summary>
	private void OpenAutoDoAll() {

		if ( Instance.Opened() )
		{
			AutoDoAll.SetActiveRecursively(true);
			Module<WorldmapModule>.Instance.autoBattleStartEvent += this._autoBattle.AutoBattleStart;
			Module<WorldmapModule>.Instance.autoBattleMonsterEvent += this._autoBattle.AutoBattleMonster;
			Module<WorldmapModule>.Instance.autoBattleOpenEvent += this._autoBattle.AutoBattleOpen;
			Module<WorldmapModule>.Instance.autoBattleStopEvent += this._autoBattle.AutoBattleStop;
			Module<WorldmapModule>.Instance.autoBattleGainEvent += this._autoBattle.AutoBattleGain;
			Module<WorldmapModule>.Instance.autoBattleFinishEvent += this._autoBattle.AutoBattleFinish;
			Module<WorldmapModule>.Instance.autoBattleAccelerateEvent += this._autoBattle.AutoBattleAccelerate;

		}
	}

	/// <summary>
	/// Same as OnAutoDoAll but in elite mode for the given chapter; the enter button and teaching
	/// state are left as they are.
	/// </summary>
	public void OnAutoDoElite(short chapterId) {
		this.currentChapterId = chapterId;
		OpenAutoDoAll();
		_autoBattle.InitialCellObjects();
		AutoBattleQueryMonsterElite();
		ResetAutoBattlePosition();
		DisplayTips(false, false);
		isElite = true;
		_isHint = Module<GameSettingModule>.Instance.WorldMapHint;
	}

	/// <summary>
	/// Switches chapters in an already open elite panel without subscribing again; the panel update
	/// is skipped when _autoBattle is null.
	/// </summary>
	public void OnClickEliteTitle(short chapterId) {
		this.currentChapterId = chapterId;
		if (_autoBattle != null)
			_autoBattle.OnClickEliteTitle(chapterId);
		AutoBattleQueryMonsterElite();
		ResetAutoBattlePosition();
		DisplayTips(false, false);
		isElite = true;
		_isHint = Module<GameSettingModule>.Instance.WorldMapHint;
	}

	public string GetHeadInfo() {
		Player player = Module<CharacterManager>.Instance.MasterPlayer();
		return CharacterManager.GetCharacterIcon(player.RoleBaseInfo.iconID);
	}

	/// <summary>
	/// Formats empty over total slots, for example 12 empty of 60 gives "12/60", and updates both
	/// cached counts.
	/// </summary>
	public string GetBagInfo() {
		PackObjContainer container = Module<ItemBag>.Instance.Container;
		this._bagCount = container.Objects.Length;
		this._emptyCount = container.GetEmptyCount();
		return string.Format("{0}/{1}", this._emptyCount, this._bagCount);
	}

	/// <summary>
	/// Undoes OpenAutoDoAll: removes the same handlers, restores the enter button, and hides tips
	/// and the panel.
	/// </summary>
	private void CloseAutoBattle() {
		Module<WorldmapModule>.Instance.autoBattleStartEvent -= this._autoBattle.AutoBattleStart;
		Module<WorldmapModule>.Instance.autoBattleMonsterEvent -= this._autoBattle.AutoBattleMonster;
		Module<WorldmapModule>.Instance.autoBattleOpenEvent -= this._autoBattle.AutoBattleOpen;
		Module<WorldmapModule>.Instance.autoBattleStopEvent -= this._autoBattle.AutoBattleStop;
		Module<WorldmapModule>.Instance.autoBattleGainEvent -= this._autoBattle.AutoBattleGain;
		Module<WorldmapModule>.Instance.autoBattleFinishEvent -= this._autoBattle.AutoBattleFinish;
		Module<WorldmapModule>.Instance.autoBattleAccelerateEvent -= this._autoBattle.AutoBattleAccelerate;
		EnterBtn.gameObject.SetActiveRecursively(true);
		DisplayTips(false, false);
		EnableCollider(true);
		// The tips were hidden just above, so this turns both auto buttons off.
		ResetAutoBattlePosition();
		AutoDoAll.SetActiveRecursively(false);
		this.ResetTeaching(true);
	}

	/// <summary>
	/// Turns every tile mesh collider, the message close button and the enter button on or off
	/// together.
	/// </summary>
	public void ColliderEnable(bool para) {
		if (para) {
			foreach (MeshCollider mc in MeshGroup) {
				mc.enabled = true;
			}
			this.MsgBtnClose.enabled = true;
			this.EnterBtn.enabled = true;
		} else {
			foreach (MeshCollider mc in MeshGroup) {
				mc.enabled = false;
			}
			this.MsgBtnClose.enabled = false;
			this.EnterBtn.enabled = false;
		}
	}

	/// <summary>
	/// Computes the player tile first if no opening has set it yet.
	/// </summary>
	public void EnableCollider(bool para) {
		if (this._currentPlayerTile == null) {
			RefreshPlayerProperty();
		}
		this._currentPlayerTile.ColliderEnable(para);
		// The player tile's close box is switched on regardless of para.
		this._currentPlayerTile.btnCloseBox.enabled = true;
		// Only the visible tips panel's collider is switched; if the upper panel is inactive, the
		// lower one is used.
		if (tipsUp.active) {
			BoxCollider boxUp = tipsUp.GetComponent<BoxCollider>();
			boxUp.enabled = para;
		} else {
			BoxCollider boxDown = tipsDown.GetComponent<BoxCollider>();
			boxDown.enabled = para;
		}
		GameObject BlackHole = GameObject.Find("blackhole");
		if (BlackHole != null)
		{
			MeshCollider mesh = BlackHole.GetComponent<MeshCollider>();
			mesh.enabled = para;
		}
	}

	/// <summary>
	/// Each auto button shows only while no auto battle runs and its tips panel is visible. During
	/// the assemble prompt for the material map, the prompt points at whichever button is shown,
	/// upper first.
	/// </summary>
	public void ResetAutoBattlePosition() {
		this.AutoDoAllUpBtn.SetActiveRecursively(!Module<WorldmapModule>.Instance.IsAutoBattle && tipsUp.active);
		this.AutoDoAllDownBtn.SetActiveRecursively(!Module<WorldmapModule>.Instance.IsAutoBattle && tipsDown.active);
		TeachingManager manager = Module<TeachingManager>.Instance;
		if (manager.Prompt == PromptType._assemble
		    && _currentSelectedMapTile.mapID == Module<EquipManager>.Instance.CurrentMaterialMapID) {
			if (this.AutoDoAllUpBtn.active) {
				Module<TeachingManager>.Instance.showHorizonPrompt(this.AutoDoAllUpBtn, 130, showMode._left);
				manager.setHorizonText(Localization.GetString("teach_worldmap_open"));
			} else if (this.AutoDoAllDownBtn.active) {
				Module<TeachingManager>.Instance.showHorizonPrompt(this.AutoDoAllDownBtn, 130, showMode._left);
				manager.setHorizonText(Localization.GetString("teach_worldmap_open"));
			}
		}
	}

	public void OnEliteCopyMonsterEventSucess() {
		//显示提示，然后主界面切换到精英副本
		ResourceMgr.Instance.RunTask(EliteSuccessDelayLoad());
	}

	/// <summary>
	/// Shows the finish notice, waits two seconds, then warps to the main city only if no warp or
	/// scene load is in progress and the modules exist.
	/// </summary>
	public IEnumerator EliteSuccessDelayLoad()
	{
		UIMsgCenter.Notify(Localization.GetString("elite_finish_notify"), false);
		yield return new WaitForSeconds(2f);
		if (Module<WorldmapModule>.Instance != null &&
			!Module<WorldmapModule>.Instance.InWarping &&
		    SceneLoading.Instance != null &&
		    !SceneLoading.Instance.IsLoading() &&
		    Module<DungeonModule>.Instance != null) {
			// Subscribing before the warp ensures the main city's load event is caught.
			SceneManager.Instance.SceneLoadedEvent += OnMainCityLoaded;
			Module<WorldmapModule>.Instance.WarpMainCity();
		} 
	}

	/// <summary>
	/// Runs once per warp: the first MainCity load unsubscribes it, then reopens the world map with
	/// the elite screen on top.
	/// </summary>
	public void OnMainCityLoaded(string sceneName) {
		if (sceneName == "MainCity") {
			SceneManager.Instance.SceneLoadedEvent -= OnMainCityLoaded;
			MainUI.Instance.ShowUIBlock("WorldMap");
			// 打开，但不要初始化
			EliteDungeonView._DontInit = true;
			// _DontInit is true only while this block opens, then reset so later openings
			// initialise normally.
			MainUI.Instance.ShowUIBlock("EliteDungeonUI");
			EliteDungeonView._DontInit = false;
		}
	}

	/// <summary>
	/// Without an auto battle, the panel shows the selected map, or the main city for mapID 0, and
	/// the state becomes OnStart. While one runs, a positive remaining cost time gives OnRun; zero
	/// or less gives OnFinish.
	/// </summary>
	public void RefreshAutoBattleState() {
		// 计算剩余时间
		int leftSecond = Module<WorldmapModule>.Instance.GetCostTime();
		if (!Module<WorldmapModule>.Instance.IsAutoBattle) {
			if (this._mapDict != null && this._currentSelectedMapTile != null) {
				if (this._currentSelectedMapTile.mapID != 0) {
					this._autoBattle.RefreshBaseInfo(this._mapDict[(uint)this._currentSelectedMapTile.mapID], 
					                                 this.GetHeadInfo(), this.GetBagInfo());
				} else {
					this._autoBattle.RefreshBaseInfo(this._mapDict[Module<WorldmapModule>.Instance.MainCity.Id], 
					                                 this.GetHeadInfo(), this.GetBagInfo());
				}
				this.currentState = AutoBattle.AutoBattleState.OnStart;
			}
		} else if (Module<WorldmapModule>.Instance.IsAutoBattle) {
			if (leftSecond > 0) {
				this.currentState = AutoBattle.AutoBattleState.OnRun;
			} else {
				this.currentState = AutoBattle.AutoBattleState.OnFinish;
			}
		}
	}

	/// <summary>
	/// Points the prompt at objt only during the assemble prompt for the current material map when
	/// para is true, and records that teaching is active.
	/// </summary>
	public void SetTeach(GameObject objt, bool para) {
		TeachingManager manager = Module<TeachingManager>.Instance;
		if (manager.Prompt == PromptType._assemble
		    && _currentSelectedMapTile.mapID == Module<EquipManager>.Instance.CurrentMaterialMapID
		    && para) {
			Module<TeachingManager>.Instance.showHorizonPrompt(objt, 130, showMode._left);
			manager.setHorizonText(Localization.GetString("teach_click"));
			this._isTeach = true;
		}
	}

	/// <summary>
	/// During the elite prompt, shows or hides the teaching overlay object; OnAutoDoAll hides it
	/// and CloseAutoBattle shows it again.
	/// </summary>
	private void ResetTeaching(bool para) {
		TeachingManager manager = Module<TeachingManager>.Instance;
		if (manager.Prompt == PromptType._elite) {
			Teaching.Instance._uiObject.SetActiveRecursively(para);
		}
	}
}
