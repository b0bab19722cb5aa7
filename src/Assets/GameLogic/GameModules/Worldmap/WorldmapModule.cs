/*
 * Client-side world map controller that keeps the server's map graph, moves the player between
 * maps, and handles auto-battle sweeps, elite chapters and gang bidding over PVP maps. The
 * constructor registers one handler per reply message, loads the gang bid table and caches two
 * states. It then asks the server for world map info and for PVP map info. An info reply rebuilds
 * the scene map dictionary and calls Warp, and the warp reply sets the current map and switches
 * the game state. A PVP map reply is copied into a fixed array and rebuilt into show, own and near
 * lists before subscribers are told. Elite replies go straight to the EliteCopy instance, and
 * Dispose undoes the registrations.
 */
namespace Assets.GameLogic.GameModules.Worldmap
{
    using Assets.Core;
    using Assets.Core.DataManager;
    using Assets.Core.Helper;
    using Assets.Core.Network;
    using Assets.GameLogic.Data;
    using Assets.GameLogic.GameModules.ActivityModule;
    using Assets.GameLogic.GameModules.ArmyGroupModule;
    using Assets.GameLogic.GameModules.CharacterModule;
    using Assets.GameLogic.GameModules.GameOnlineModule;
    using Assets.GameLogic.GameModules.PackModule;
    using CProto;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// The constructor is private; callers reach the module through Instance, which returns
    /// Module&lt;WorldmapModule&gt;.Instance.
    /// </summary>
    public class WorldmapModule : IDisposable
    {
        public static WorldmapModule Instance { get { return Assets.Core.Module<WorldmapModule>.Instance; } }
        /// <summary>
        /// Total cost time from the latest auto-battle reply of any action; read by GetCostTime and
        /// passed to the start and accelerate events.
        /// </summary>
        private int _costTime;
        /// <summary>
        /// Maps an award item base id to its count from the latest gain reply; a repeated base id
        /// keeps the last count seen.
        /// </summary>
        private Dictionary<int, int> _countDict = new Dictionary<int, int>();
        /// <summary>
        /// Set only by a successful warp reply and reset to null by each world map info reply; null
        /// means no successful warp since the last info.
        /// </summary>
        private SceneMap _currentMap;
        /// <summary>
        /// Node id from the latest successful warp reply, exposed as CurrentMapEntry.
        /// </summary>
        private int _currentMapEntry;
        protected EliteCopy _eliteCopy;
        /// <summary>
        /// Keys are WorldMapData.serverID (dungeon ids) and values are WorldMapData.ID (map ids).
        /// It is filled once in the constructor, and a later row with the same serverID overwrites
        /// an earlier one.
        /// </summary>
        private Dictionary<short, short> _DungeonId2MapId = new Dictionary<short, short>();
        /// <summary>
        /// True from the moment Warp sends a request until OnWarp gets past its early returns.
        /// </summary>
        private bool _inWarping;
        private Assets.Core.DataManager.DataManager<GangbidData> _gangbidDataMgr = new Assets.Core.DataManager.DataManager<GangbidData>();
        private bool _isAutoBattle;
        private bool _isElite;
        private int _itemCount;
        /// <summary>
        /// Main city map id from the latest info reply; 0 before any reply arrives.
        /// </summary>
        private uint _mainCityId;
        /// <summary>
        /// Scene maps keyed by server map id; rebuilt by OnWorldMapInfo, while the open, unlock and
        /// sweepable messages change flags on existing entries.
        /// </summary>
        private Dictionary<uint, SceneMap> _mapDict = new Dictionary<uint, SceneMap>();
        /// <summary>
        /// Award pack objects from the latest gain reply, indexed like the reply's item array, so
        /// slots can be null; set to null by start, finish and gain replies.
        /// </summary>
        private PackObject[] _objts;
        private bool _showLoading;
        private string _battleScene;
        /// <summary>
        /// Thirty reusable slots that receive each PVP map reply; PVPMapData hands out this same
        /// array.
        /// </summary>
        private MapData[] _pvpMapData = new MapData[30];
        /// <summary>
        /// Map stat from the latest PVP reply; values 0 and 2 enable the adjacency and level based
        /// near-map search in CheckOwnAndNearMap.
        /// </summary>
        public int CurrentPVPState;
        public uint LeftTime;
        /// <summary>
        /// CreatePVPInfo rebuilds these four lists together. PvpMapInfos holds every non-null map,
        /// ShowPvpMapInfos those with a challenger gang, OwnMaps those owned by the player's gang,
        /// and NearMaps the candidates found by the Near methods.
        /// </summary>
        public List<PVPMapInfo> NearMaps = new List<PVPMapInfo>();
        public List<PVPMapInfo> OwnMaps = new List<PVPMapInfo>();
        public List<PVPMapInfo> PvpMapInfos = new List<PVPMapInfo>();
        public List<PVPMapInfo> ShowPvpMapInfos = new List<PVPMapInfo>();

        /// <summary>
        /// Each auto-battle event is raised through a Fire method below that checks for subscribers
        /// first; OnAutoBattle picks which one from the reply's action code.
        /// </summary>
        public event AutoBattleAccelerateEventHandle autoBattleAccelerateEvent;

        public event AutoBattleFinishEventHandle autoBattleFinishEvent;

        public event AutoBattleGainEventHandle autoBattleGainEvent;

        public event AutoBattleMonsterEventHandle autoBattleMonsterEvent;

        public event AutoBattleOpenEventHandle autoBattleOpenEvent;

        public event AutoBattleStartEventHandle autoBattleStartEvent;

        public event AutoBattleStopEventHandle autoBattleStopEvent;

        /// <summary>
        /// Raised by the IsAutoBattle setter on every assignment, including one that repeats the
        /// current value.
        /// </summary>
        public event OnAutoBattleStateChangeHandle autoBattleChangeHandle;

        /// <summary>
        /// Raised by OnMapOpen with the opened map id, before the matching SceneMap is marked open.
        /// </summary>
        public event OpenMapHandle openMapHandle;

        public event RefreshPVPMapInfoEventHandler refreshPVPMapInfoEvent;

        public event SweepMapHandle sweepMapHandle;

        /// <summary>
        /// Raised by OnWarp with the result code and map id, before the current map is updated.
        /// </summary>
        public event WarpHandle warpHandle;

        public event WorldMapOpenEventHandle worldMapOpenEvent;

        /// <summary>
        /// Handlers are registered before the info and PVP requests are sent, so their replies have
        /// a receiver. The master player must exist at this point, because its gang id is read for
        /// the PVP request.
        /// </summary>
        private WorldmapModule()
        {
            this.InitDungeonIdMapId();
            GameOnlineManager.MainConnection.RegisterMsg(12902, new PkgMsgEventHandler(this.OnWarp));
            GameOnlineManager.MainConnection.RegisterMsg(12901, new PkgMsgEventHandler(this.OnWorldMapInfo));
            GameOnlineManager.MainConnection.RegisterMsg(12903, new PkgMsgEventHandler(this.OnMapOpen));
            GameOnlineManager.MainConnection.RegisterMsg(12904, new PkgMsgEventHandler(this.OnMapUnlock));
            GameOnlineManager.MainConnection.RegisterMsg(12905, new PkgMsgEventHandler(this.OnMakeMapSweepable));
            GameOnlineManager.MainConnection.RegisterMsg(12906, new PkgMsgEventHandler(this.OnAutoBattle));
            GameOnlineManager.MainConnection.RegisterMsg(12907, new PkgMsgEventHandler(this.OnWorldMapElite));
            GameOnlineManager.MainConnection.RegisterMsg(12909, new PkgMsgEventHandler(this.OnSPINFO));
            GameOnlineManager.MainConnection.RegisterMsg(12908, new PkgMsgEventHandler(this.OnEliteReset));
            GameOnlineManager.MainConnection.RegisterMsg(18014, new PkgMsgEventHandler(this.OnPVPMapInfo));
            GameOnlineManager.MainConnection.RegisterMsg(18013, new PkgMsgEventHandler(this.OnBidInfo));
            this._gangbidDataMgr.Load("Data/GangbidData");
            StateManager.Instance.CacheState("InMainCityState");
            StateManager.Instance.CacheState("DungeonState");
            CMD_WORLDMAP_INFOCS pkg = new CMD_WORLDMAP_INFOCS();
            pkg.m_bType = 0;
            pkg.Cmd = 12901;
            GameOnlineManager.MainConnection.SendMsg(pkg);
            this.InPVP = false;
            this._eliteCopy = new EliteCopy();
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            this.RequestPVPMapInfo(player.GetAttribute(CONSTANT.LIFEATT_GANG_ID));
        }
        /// <summary>
        /// Sends a non-elite request naming one map in a five-slot array. For example,
        /// AutoBattle(105, 0, 3) sends ids [105,0,0,0,0], length 1 and 3 rounds. Every action
        /// except 2 also waits for the reply through UIMsgCenter. The method returns true no matter
        /// what the server replies, because the reply is handled later in OnAutoBattle.
        /// </summary>
        public bool AutoBattle(int mapId, byte bAction, int rounds)
        {
            CMD_WORLDMAP_AUTOBATTLECS ms = new CMD_WORLDMAP_AUTOBATTLECS();
            ms.Cmd = 12906;
            ms.m_dwMapIds = new int[5];
            ms.m_dwMapIds[0] = mapId;
            ms.m_dwMapIds_arraylen = 1;
            ms.m_bIsElite = 0;
            ms.m_bAction = bAction;
            ms.m_dwRounds = rounds;
            GameOnlineManager.MainConnection.SendMsg(ms);
            if (bAction != 2)
            {
                UIMsgCenter.WaitForNetMsg(12906, 2f, 60f);
            }
            return true;
        }
        /// <summary>
        /// Collects the chapter's copies that are available, open and sweepable, turns their
        /// dungeon ids into map ids, and sends them as one elite request. The array has five slots,
        /// so the chapter must yield at most five map ids. An unknown chapter sends an empty list.
        /// Rounds are left at their default, and the method does not wait for the reply.
        /// </summary>
        public bool AutoBattleElite(short chapterId, byte bAction)
        {
            List<int> list = new List<int>();
            EliteChapter eliteChapterByKey = Module<WorldmapModule>.Instance.EliteCopyInst.GetEliteChapterByKey(chapterId);
            if (eliteChapterByKey != null)
            {
                foreach (EliteCopyData data in eliteChapterByKey.copydata)
                {
                    if (data.isAvailable && data.isOpen && data.isSweepable)
                    {
                        list.Add((int)data._data.ID);
                    }
                }
            }
            // Dungeon ids with no map entry are dropped, so the length sent can be smaller than
            // the number of copies that passed the filter.
            List<int> mapIdListByDungeonList = this.GetMapIdListByDungeonList(list);
            CMD_WORLDMAP_AUTOBATTLECS ms = new CMD_WORLDMAP_AUTOBATTLECS();
            ms.Cmd = 12906;
            ms.m_dwMapIds = new int[5];
            for (int i = 0; i < mapIdListByDungeonList.Count; i++)
            {
                ms.m_dwMapIds[i] = mapIdListByDungeonList[i];
            }
            ms.m_dwMapIds_arraylen = (byte)mapIdListByDungeonList.Count;
            ms.m_bIsElite = 1;
            ms.m_bAction = bAction;
            GameOnlineManager.MainConnection.SendMsg(ms);
            return true;
        }

        /// <summary>
        /// Scene type 1 selects the main city state and types 2 and 3 select the dungeon state; any
        /// other type changes nothing. The stack is first popped back to InGameState if that state
        /// is below the top. The new state is pushed only when InGameState is then on top, so
        /// nothing is pushed if InGameState is absent from the stack.
        /// </summary>
        private void CheckState(int sceneType)
        {
            string newState = null;
            if (sceneType == 1)
            {
                newState = "InMainCityState";
            }
            else if ((sceneType == 2) || (sceneType == 3))
            {
                newState = "DungeonState";
            }
            if (!string.IsNullOrEmpty(newState))
            {
                string fisrtState = "InGameState";
                if ((StateManager.Instance.CurrentStateName != fisrtState) && StateManager.Instance.ContainState(fisrtState))
                {
                    StateManager.Instance.PopToState(fisrtState);
                }
                if (StateManager.Instance.CurrentStateName == fisrtState)
                {
                    StateManager.Instance.PushState(newState);
                }
            }
        }

        /// <summary>
        /// A gang id of 0 returns at once, which leaves all three lists empty as CreatePVPInfo
        /// cleared them. Own maps are always collected. The adjacency or level search runs only in
        /// states 0 and 2, while maps challenged by the gang are added in every state.
        /// </summary>
        private void CheckOwnAndNearMap()
        {
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            uint agID = player.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
            if (agID == 0)
            {
                return;
            }
            this.CreateOwn(agID);
            if ((this.CurrentPVPState == 0) || (this.CurrentPVPState == 2))
            {
                if (this.OwnMaps.Count > 0)
                {
                    this.NearMethodHaveOwn();
                }
                else
                {
                    this.NearMethodNoHaveOwn();
                }
            }
            this.CheckSpecialNear(agID);
        }

        /// <summary>
        /// Appends and does not clear; it relies on CreatePVPInfo having emptied OwnMaps first.
        /// </summary>
        private void CreateOwn(uint agID)
        {
            foreach (PVPMapInfo info in this.PvpMapInfos)
            {
                if (info.MapData.m_dwOwnerGangID == agID)
                {
                    this.OwnMaps.Add(info);
                }
            }
        }

        /// <summary>
        /// Returns false when the player has no army group info; otherwise compares the group level
        /// with the map's levelLimit, so an equal level passes.
        /// </summary>
        private bool CheckAGLevle(PVPMapInfo info)
        {
            bool enough = false;
            ArmyGroupInfo masterAGInfo = Module<ArmyGroupManager>.Instance.GetMasterAGInfo();
            if ((masterAGInfo != null) && (masterAGInfo.AGLevel >= info.BaseData.levelLimit))
            {
                enough = true;
            }
            return enough;
        }

        /// <summary>
        /// The uint challenger id is widened to long and compared with agID, which the caller
        /// passes as the gang id cast to int.
        /// </summary>
        private bool CheckAGChallenge(PVPMapInfo info, int agID)
        {
            bool challenge = false;
            if ((long)((ulong)info.MapData.m_dwChallengeGangID) == agID)
            {
                challenge = true;
            }
            return challenge;
        }

        /// <summary>
        /// Checks only whether data2's ID appears in data1's link1 to link7, so the test is
        /// one-way: data2 listed by data1 counts as near even if data2 does not list data1.
        /// </summary>
        private bool CheckNear(PVPMapInfo data1, PVPMapInfo data2)
        {
            bool near = false;
            near = (data2.BaseData.ID == data1.BaseData.link1) || (data2.BaseData.ID == data1.BaseData.link2) || (data2.BaseData.ID == data1.BaseData.link3) || (data2.BaseData.ID == data1.BaseData.link4) || (data2.BaseData.ID == data1.BaseData.link5) || (data2.BaseData.ID == data1.BaseData.link6) || (data2.BaseData.ID == data1.BaseData.link7);
            return near;
        }

        /// <summary>
        /// For each owned map, adds every level-eligible map that it links to and that is not
        /// already owned or listed. For example, if own map A links to 4 and 9, and 9 is owned,
        /// only 4 is added, and a second owned map linking to 4 does not add it again.
        /// </summary>
        private void NearMethodHaveOwn()
        {
            foreach (PVPMapInfo own in this.OwnMaps)
            {
                foreach (PVPMapInfo info in this.PvpMapInfos)
                {
                    if (!this.NearMaps.Contains(info) && !this.OwnMaps.Contains(info) && this.CheckAGLevle(info) && this.CheckNear(own, info))
                    {
                        this.NearMaps.Add(info);
                    }
                }
            }
        }

        /// <summary>
        /// With no owned maps, every map the army group level allows becomes near, with no
        /// adjacency test.
        /// </summary>
        private void NearMethodNoHaveOwn()
        {
            foreach (PVPMapInfo info in this.PvpMapInfos)
            {
                if (this.CheckAGLevle(info))
                {
                    this.NearMaps.Add(info);
                }
            }
        }

        /// <summary>
        /// Maps whose challenger is the player's gang are added even if they fail the level or
        /// adjacency tests, but never twice and never when already owned.
        /// </summary>
        private void CheckSpecialNear(uint agID)
        {
            foreach (PVPMapInfo info in this.PvpMapInfos)
            {
                if (this.CheckAGChallenge(info, (int)agID) && (!this.NearMaps.Contains(info) && !this.OwnMaps.Contains(info)))
                {
                    this.NearMaps.Add(info);
                }
            }
        }

        /// <summary>
        /// Null slots, such as the trailing slots of the 30-entry array, are skipped. The gang bid
        /// row is looked up by the map id narrowed to short, and the as cast yields null when the
        /// row is missing or of another type. The lists are all rebuilt before the refresh event
        /// fires, so subscribers see a consistent set.
        /// </summary>
        private void CreatePVPInfo(MapData[] data)
        {
            this.PvpMapInfos.Clear();
            this.OwnMaps.Clear();
            this.NearMaps.Clear();
            foreach (MapData data2 in data)
            {
                if (data2 != null)
                {
                    GangbidData data3 = this._gangbidDataMgr.GetData((short)data2.m_dwMapID) as GangbidData;
                    PVPMapInfo item = new PVPMapInfo(data2, data3, 0);
                    this.PvpMapInfos.Add(item);
                }
            }
            this.CreateShowList();
            this.CheckOwnAndNearMap();
            this.FireRefreshPVPMapInfoEvent();
        }

        /// <summary>
        /// Includes only maps that currently have a challenger gang (a non-zero challenger id).
        /// </summary>
        private void CreateShowList()
        {
            this.ShowPvpMapInfos.Clear();
            foreach (PVPMapInfo info in this.PvpMapInfos)
            {
                if (info.MapData.m_dwChallengeGangID != 0)
                {
                    this.ShowPvpMapInfos.Add(info);
                }
            }
        }

        /// <summary>
        /// The object array has the reply's length, and null items leave null slots, so index i
        /// still matches reply item i. An empty item array leaves _objts unchanged; OnAutoBattle
        /// has already set it to null by then.
        /// </summary>
        private void CreateItems(Item[] items)
        {
            if (items.Length > 0)
            {
                this._objts = new PackObject[items.Length];
            }
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i] != null)
                {
                    this._objts[i] = Module<PackObjManager>.Instance.CreatePackObj((short)items[i].m_wBaseID, items[i].m_bCount);
                    this.AddCountDict(items[i]);
                }
            }
        }

        /// <summary>
        /// Assignment replaces rather than adds: items (7,2) then (7,3) leave 7 mapped to 3.
        /// </summary>
        private void AddCountDict(Item item)
        {
            this._countDict[(int)item.m_wBaseID] = (int)item.m_bCount;
        }

        /// <summary>
        /// Each UnregisterMsg gets a new delegate for the same instance and method, which .NET
        /// delegate equality treats as equal to the one registered. Only openMapHandle and
        /// autoBattleChangeHandle are cleared here; subscribers of the other events stay attached.
        /// </summary>
        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(12902, new PkgMsgEventHandler(this.OnWarp));
            GameOnlineManager.MainConnection.UnregisterMsg(12901, new PkgMsgEventHandler(this.OnWorldMapInfo));
            GameOnlineManager.MainConnection.UnregisterMsg(12903, new PkgMsgEventHandler(this.OnMapOpen));
            GameOnlineManager.MainConnection.UnregisterMsg(12904, new PkgMsgEventHandler(this.OnMapUnlock));
            GameOnlineManager.MainConnection.UnregisterMsg(12905, new PkgMsgEventHandler(this.OnMakeMapSweepable));
            GameOnlineManager.MainConnection.UnregisterMsg(12906, new PkgMsgEventHandler(this.OnAutoBattle));
            GameOnlineManager.MainConnection.UnregisterMsg(12907, new PkgMsgEventHandler(this.OnWorldMapElite));
            GameOnlineManager.MainConnection.UnregisterMsg(12909, new PkgMsgEventHandler(this.OnSPINFO));
            GameOnlineManager.MainConnection.UnregisterMsg(12908, new PkgMsgEventHandler(this.OnEliteReset));
            GameOnlineManager.MainConnection.UnregisterMsg(18014, new PkgMsgEventHandler(this.OnPVPMapInfo));
            GameOnlineManager.MainConnection.UnregisterMsg(18013, new PkgMsgEventHandler(this.OnBidInfo));
            StateManager.Instance.UncacheState("InMainCityState");
            StateManager.Instance.UncacheState("DungeonState");
            this._countDict = null;
            this.NearMaps.Clear();
            this.OwnMaps.Clear();
            this.PvpMapInfos.Clear();
            this._eliteCopy = null;
            this.openMapHandle = null;
            this.autoBattleChangeHandle = null;
        }

        /// <summary>
        /// Callback for the bag-full message box raised by OnAutoBattle; result id 0 toggles the
        /// item bag UI block.
        /// </summary>
        private void EnsureTransfer(UIMsgBox.Result result)
        {
            if (result.ResultID == 0)
            {
                MainUI.Instance.ToggleUIBlock("ItemBagUI");
            }
        }

        public void FireAutobattleAccelerateEvent(int costTime)
        {
            if (this.autoBattleAccelerateEvent != null)
            {
                this.autoBattleAccelerateEvent(costTime);
            }
        }

        public void FireAutobattleFinishEvent()
        {
            if (this.autoBattleFinishEvent != null)
            {
                this.autoBattleFinishEvent();
            }
        }

        public void FireAutobattleGainEvent(int Coin, int Clover, int Exp, int Contribution, int Popularity)
        {
            if (this.autoBattleGainEvent != null)
            {
                this.autoBattleGainEvent(Coin, Clover, Exp, Contribution, Popularity);
            }
        }

        public void FireAutobattleMonsterEvent(Hashtable data)
        {
            if (this.autoBattleMonsterEvent != null)
            {
                this.autoBattleMonsterEvent(data);
            }
        }

        public void FireAutobattleOpenEvent(int mapID, int costTime)
        {
            if (this.autoBattleOpenEvent != null)
            {
                this.autoBattleOpenEvent(mapID, costTime);
            }
        }

        /// <summary>
        /// updateTime carries the reply's per-round cost time, while costTime is the total.
        /// </summary>
        public void FireAutobattleStartEvent(int mapId, int costTime, int updateTime, bool bIsElite)
        {
            if (this.autoBattleStartEvent != null)
            {
                this.autoBattleStartEvent(mapId, costTime, updateTime, bIsElite);
            }
        }

        public void FireAutobattleStopEvent()
        {
            if (this.autoBattleStopEvent != null)
            {
                this.autoBattleStopEvent();
            }
        }

        public void FireRefreshPVPMapInfoEvent()
        {
            if (this.refreshPVPMapInfoEvent != null)
            {
                this.refreshPVPMapInfoEvent();
            }
        }

        public void FireWorldMapOpenEvent(bool para)
        {
            if (this.worldMapOpenEvent != null)
            {
                this.worldMapOpenEvent(para);
            }
        }

        /// <summary>
        /// Builds each icon name from "item" plus the icon id padded to four digits, so icon 37
        /// becomes "item0037". It needs _objts to be non-null, which holds only after a gain reply
        /// that carried items.
        /// </summary>
        public void FlyGainIcon()
        {
            if (this._objts.Length > 0)
            {
                foreach (PackObject obj2 in this._objts)
                {
                    if ((obj2 != null) && (IconFlyin.Instance != null))
                    {
                        IconFlyin.Instance.AddIcon("item" + obj2.Data.iconID.ToString("D4"), IconFlyin.FlyTarget.Bag, false);
                    }
                }
            }
        }

        /// <summary>
        /// Reads every key of the world map table, converts it to short, and records serverID to ID
        /// for each row that is a WorldMapData.
        /// </summary>
        protected void InitDungeonIdMapId()
        {
            List<object> keyList = null;
            WorldMapDataMgr.Instance._mapDataMgr.GetKeyList(ref keyList);
            foreach (object key in keyList)
            {
                short id = Convert.ToInt16(key);
                WorldMapData mapData = WorldMapDataMgr.Instance._mapDataMgr.GetData(id) as WorldMapData;
                if (mapData != null)
                {
                    this._DungeonId2MapId[mapData.serverID] = mapData.ID;
                }
            }
        }

        /// <summary>
        /// Keeps input order and silently drops ids with no entry. For example, dungeons [10, 99]
        /// with only 10 known give a single map id. Each id is narrowed to short before the lookup.
        /// </summary>
        public List<int> GetMapIdListByDungeonList(List<int> dungeonIdList)
        {
            List<int> list = new List<int>();
            foreach (int num in dungeonIdList)
            {
                short k; if (this._DungeonId2MapId.TryGetValue((short)num, out k))
                {
                    list.Add((int)k);
                }
            }
            return list;
        }

        /// <summary>
        /// Scans only the current map's adjoining ids and returns the first whose scene map has the
        /// given template; returns 0 when there is no current map or no match.
        /// </summary>
        public uint GetAdjoinMapId(uint templateId)
        {
            if (this._currentMap != null)
            {
                foreach (uint num in this._currentMap.AdjoinMaps)
                {
                    SceneMap map = this.GetSceneMap(num);
                    if ((map != null) && (map.TemplateId == templateId))
                    {
                        return num;
                    }
                }
            }
            return 0;
        }

        public int GetCostTime()
        {
            return this._costTime;
        }

        /// <summary>
        /// Reads the table directly rather than the reverse dictionary, and returns -1 when the map
        /// id has no WorldMapData row.
        /// </summary>
        public short GetDungeonIdByMapId(short mapId)
        {
            short num = -1;
            WorldMapData data = WorldMapDataMgr.Instance._mapDataMgr.GetData(mapId) as WorldMapData;
            if (data != null)
            {
                num = data.serverID;
            }
            return num;
        }

        /// <summary>
        /// Translates the dungeon id to a map id, then scans a fresh copy of SceneMaps for it. The
        /// result is false when the dungeon is unknown or its map is not in the latest info reply.
        /// </summary>
        public bool GetDungeonOpen(short dungId)
        {
            bool open = false;
            short mapId = -1;
            if (this._DungeonId2MapId.TryGetValue(dungId, out mapId))
            {
                foreach (SceneMap map in this.SceneMaps)
                {
                    if ((long)((ulong)map.Id) == mapId)
                    {
                        open = map.Open;
                        break;
                    }
                }
            }
            return open;
        }

        /// <summary>
        /// Same lookup as GetDungeonOpen, but it reads the Sweepable flag that OnMakeMapSweepable
        /// sets.
        /// </summary>
        public bool GetMapSweepable(short dungId)
        {
            bool sweepable = false;
            short mapId = -1;
            if (this._DungeonId2MapId.TryGetValue(dungId, out mapId))
            {
                foreach (SceneMap map in this.SceneMaps)
                {
                    if ((long)((ulong)map.Id) == mapId)
                    {
                        sweepable = map.Sweepable;
                        break;
                    }
                }
            }
            return sweepable;
        }

        /// <summary>
        /// TryGetValue writes default(short) to num when the key is missing, so an unknown dungeon
        /// id returns 0, not the -1 assigned above.
        /// </summary>
        public short GetMapIdByDungeonId(short dungId)
        {
            short num = -1;
            if (this._DungeonId2MapId.TryGetValue(dungId, out num))
            {
            }
            return num;
        }

        /// <summary>
        /// Returns the award objects from the latest gain reply, or null after a start, finish or
        /// empty gain.
        /// </summary>
        public PackObject[] GetObjects()
        {
            if (this._objts != null)
            {
                return this._objts;
            }
            return null;
        }

        /// <summary>
        /// Returns null for ids absent from the latest world map info.
        /// </summary>
        public SceneMap GetSceneMap(uint id)
        {
            SceneMap map = null;
            if (this._mapDict.ContainsKey(id))
            {
                map = this._mapDict[id];
            }
            return map;
        }

        /// <summary>
        /// The count is narrowed to byte for the length field; the reply arrives in OnWorldMapElite
        /// and goes on to EliteCopy.
        /// </summary>
        public void GetWorldMapElite(List<int> mapIds)
        {
            CMD_WORLDMAP_ELITEINFOCS pkg = new CMD_WORLDMAP_ELITEINFOCS();
            pkg.m_dwMapIds_arraylen = (byte)mapIds.Count;
            pkg.m_dwMapIds = mapIds.ToArray();
            pkg.Cmd = 12907;
            GameOnlineManager.MainConnection.SendMsg(pkg);
        }

        /// <summary>
        /// Returns 0 for item ids not in the latest award.
        /// </summary>
        public int GetItemCount(int id)
        {
            int num = 0;
            if (this._countDict.ContainsKey(id))
            {
                num = this._countDict[id];
            }
            return num;
        }

        /// <summary>
        /// Returns the length field from the latest gain reply, which counts null item slots too.
        /// </summary>
        public int GetItemsCount()
        {
            return this._itemCount;
        }

        /// <summary>
        /// With no current map the main city id is compared with 0, so before any info or warp
        /// reply (both ids 0) this returns true.
        /// </summary>
        public bool InMainCity()
        {
            return (this._mainCityId == ((this._currentMap == null) ? 0 : this._currentMap.Id));
        }

        /// <summary>
        /// Requires a current map, because SceneName is read from _currentMap directly.
        /// </summary>
        public bool IsCurrentScene(string sceneName)
        {
            return (sceneName == this._currentMap.SceneName);
        }

        /// <summary>
        /// Loads the current map's scene, showing the loading screen when _showLoading is set;
        /// OnWorldMapInfo sets it to true before warping.
        /// </summary>
        public void LoadCurrentMap()
        {
            SceneManager.Instance.LoadLevelScene(this._currentMap.SceneName, this._showLoading);
        }

        /// <summary>
        /// Cost time and the elite flag are stored for every reply before the branch. Action 0 with
        /// result 0 starts: the awards are cleared and auto-battle is flagged on. Action 1
        /// finishes, except result 1, which only offers the bag through a message box. Action 2
        /// stores awards and reports gains, 3 queries monsters, 4 accelerates and 5 stops. Any
        /// other action stops after storing the shared fields.
        /// </summary>
        private void OnAutoBattle(ref byte[] data, int msgLen)
        {
            SpyBehavior.PostBehavior("WorldmapAutoBattle", string.Empty, string.Empty);
            CMD_WORLDMAP_AUTOBATTLESC cmd_worldmap_autobattlesc = new CMD_WORLDMAP_AUTOBATTLESC();
            cmd_worldmap_autobattlesc.Decode(ref data, 0, msgLen);
            byte num = cmd_worldmap_autobattlesc.m_bAction;
            byte result = cmd_worldmap_autobattlesc.m_bResult;
            byte isRunning = cmd_worldmap_autobattlesc.m_bIsRuning;
            this._costTime = cmd_worldmap_autobattlesc.m_dwCostTime;
            this._isElite = cmd_worldmap_autobattlesc.m_bIsElite == 1;
            if (WorldMapView.Instance != null)
            {
                WorldMapView.Instance.isElite = this._isElite;
            }
            if (num == 0)
            {
                if (result == 0)
                {
                    this._objts = null;
                    this.IsAutoBattle = true;
                    this.FireAutobattleStartEvent((int)cmd_worldmap_autobattlesc.m_dwMapID, this._costTime, (int)cmd_worldmap_autobattlesc.m_dwCostTimePerRound, cmd_worldmap_autobattlesc.m_bIsElite == 1);
                }
            }
            else if (num == 1)
            {
                // On a full bag, auto-battle stays flagged and the previous awards are kept; only
                // the message box appears.
                if (result == 1)
                {
                    UIMsgCenter.MsgBox(Localization.GetString("autobattle_bagfull"), UIMsgBox.ButtonType.YESNO, new UIMsgBox.OnMsgBoxResult(this.EnsureTransfer), null, null, null, null);
                }
                else
                {
                    this._objts = null;
                    this.IsAutoBattle = false;
                    this.FireAutobattleFinishEvent();
                }
            }
            else if (num == 2)
            {
                // Awards are reset before rebuilding, so a gain with zero items leaves GetObjects
                // returning null.
                this._objts = null;
                this._itemCount = cmd_worldmap_autobattlesc.m_dwAwardItem_arraylen;
                if (this._itemCount > 0)
                {
                    this.CreateItems(cmd_worldmap_autobattlesc.m_dwAwardItem);
                }
                if (WorldMapView.Instance != null)
                {
                    WorldMapView.Instance.isElite = this._isElite;
                }
                this.FireAutobattleGainEvent((int)cmd_worldmap_autobattlesc.m_dwGainMoney, (int)cmd_worldmap_autobattlesc.m_dwGainClover, (int)cmd_worldmap_autobattlesc.m_dwGainExp, (int)cmd_worldmap_autobattlesc.m_dwGainContribution, (int)cmd_worldmap_autobattlesc.m_dwGainPopularity);
            }
            else if (num == 3)
            {
                this.AutoBattleQueryMonsters(cmd_worldmap_autobattlesc);
            }
            else if (num == 4)
            {
                this.FireAutobattleAccelerateEvent(this._costTime);
            }
            else if (num == 5)
            {
                this.FireAutobattleStopEvent();
            }
        }

        /// <summary>
        /// Syncs IsAutoBattle with the reply's running flag. If battle is running and no AutoDoAll
        /// object exists, it asks WorldMapView to open one and searches again; if none is found, no
        /// event fires. The open event gets the map and cost when running and zeros when not.
        /// Monsters are then tallied per id, so ids [3,3,5] become {3:2, 5:1}.
        /// </summary>
        private void AutoBattleQueryMonsters(CMD_WORLDMAP_AUTOBATTLESC battleData)
        {
            GameObject obj2 = GameObject.Find("AutoDoAll");
            if (battleData.m_bIsRuning == 0)
            {
                this.IsAutoBattle = false;
            }
            else
            {
                this.IsAutoBattle = true;
            }
            if ((this.IsAutoBattle && (obj2 == null)) && (WorldMapView.Instance != null))
            {
                WorldMapView.Instance.OnAutoDoAll();
                obj2 = GameObject.Find("AutoDoAll");
            }
            if (!(obj2 == null))
            {
                AutoBattle component = obj2.GetComponent<AutoBattle>();
                if (this.IsAutoBattle)
                {
                    this.FireAutobattleOpenEvent((int)battleData.m_dwMapID, (int)battleData.m_dwCostTime);
                }
                else
                {
                    this.FireAutobattleOpenEvent(0, 0);
                }
                Hashtable data = new Hashtable();
                for (int i = 0; i < battleData.m_monsters_arraylen; i++)
                {
                    // Keys are boxed shorts, and Hashtable matches boxed values by Equals, so
                    // repeated ids hit the same entry.
                    short key = (short)battleData.m_monsters[i];
                    if (data[key] == null)
                    {
                        data[key] = 1;
                    }
                    else
                    {
                        data[key] = ((int)data[key]) + 1;
                    }
                }
                this.FireAutobattleMonsterEvent(data);
            }
        }

        /// <summary>
        /// Result 0 means success: PVP info is requested again, the compete box on WorldMapView is
        /// hidden, and the army group list is refreshed. Results 1 to 4 each show their own notice,
        /// and any other code shows nothing.
        /// </summary>
        public void OnBidInfo(ref byte[] data, int msgLen)
        {
            CMD_SSID_GANG_BIDSC cmd_ssid_gang_bidsc = new CMD_SSID_GANG_BIDSC();
            cmd_ssid_gang_bidsc.Decode(ref data, 0, msgLen);
            if (cmd_ssid_gang_bidsc.m_dwResult == 0)
            {
                Player player = Module<CharacterManager>.Instance.MasterPlayer();
                this.RequestPVPMapInfo(player.GetAttribute(CONSTANT.LIFEATT_GANG_ID));
                UIMsgCenter.Notify(Localization.GetString("armygroup_bidding_success"), false);
                WorldMapView.Instance.CompeteBox.SetActiveRecursively(false);
                Module<ArmyGroupManager>.Instance.SendListRequest();
            }
            else if (cmd_ssid_gang_bidsc.m_dwResult == 2)
            {
                UIMsgCenter.Notify(Localization.GetString("armygroup_bidding_notenough"), false);
            }
            else if (cmd_ssid_gang_bidsc.m_dwResult == 1)
            {
                UIMsgCenter.Notify(Localization.GetString("armygroup_bidding_havebid"), false);
            }
            else if (cmd_ssid_gang_bidsc.m_dwResult == 3)
            {
                UIMsgCenter.Notify(Localization.GetString("armygroup_bidding_notenoughlevel"), false);
            }
            else if (cmd_ssid_gang_bidsc.m_dwResult == 4)
            {
                UIMsgCenter.Notify(Localization.GetString("armygroup_bidding_notbid"), false);
            }
        }

        /// <summary>
        /// Decodes the reset reply and hands it to EliteCopy; this class keeps no elite state of
        /// its own.
        /// </summary>
        private void OnEliteReset(ref byte[] data, int msgLen)
        {
            CMD_WORLDMAP_ELITE_RESETSC cmd_worldmap_elite_resetsc = new CMD_WORLDMAP_ELITE_RESETSC();
            cmd_worldmap_elite_resetsc.Decode(ref data, 0, msgLen);
            this._eliteCopy.OnEliteReset(cmd_worldmap_elite_resetsc);
        }

        /// <summary>
        /// The map's flag is set only if the map is known, but EliteCopy is told in every case.
        /// </summary>
        private void OnMakeMapSweepable(ref byte[] data, int msgLen)
        {
            CMD_WORLDMAP_SWEEPABLESC cmd_worldmap_sweepablesc = new CMD_WORLDMAP_SWEEPABLESC();
            cmd_worldmap_sweepablesc.Decode(ref data, 0, msgLen);
            SceneMap sceneMap = this.GetSceneMap(cmd_worldmap_sweepablesc.m_dwMapID);
            if (sceneMap != null)
            {
                sceneMap.Sweepable = true;
            }
            this._eliteCopy.SweepMapHandle(cmd_worldmap_sweepablesc.m_dwMapID);
        }

        /// <summary>
        /// Subscribers are called before SceneMap.Open is set, so a handler that reads the flag
        /// during the event still sees its old value.
        /// </summary>
        private void OnMapOpen(ref byte[] data, int msgLen)
        {
            CMD_WORLDMAP_OPENSC cmd_worldmap_opensc = new CMD_WORLDMAP_OPENSC();
            cmd_worldmap_opensc.Decode(ref data, 0, msgLen);
            if (this.openMapHandle != null)
            {
                this.openMapHandle(cmd_worldmap_opensc.m_dwMapID);
            }
            this._eliteCopy.OpenMapHandle(cmd_worldmap_opensc.m_dwMapID);
            SceneMap sceneMap = this.GetSceneMap(cmd_worldmap_opensc.m_dwMapID);
            if (sceneMap != null)
            {
                sceneMap.Open = true;
            }
        }

        /// <summary>
        /// Only the Unlock flag of a known map changes; no event is raised.
        /// </summary>
        private void OnMapUnlock(ref byte[] data, int msgLen)
        {
            CMD_WORLDMAP_UNLOCKSC cmd_worldmap_unlocksc = new CMD_WORLDMAP_UNLOCKSC();
            cmd_worldmap_unlocksc.Decode(ref data, 0, msgLen);
            SceneMap sceneMap = this.GetSceneMap(cmd_worldmap_unlocksc.m_dwMapID);
            if (sceneMap != null)
            {
                sceneMap.Unlock = true;
            }
        }

        /// <summary>
        /// A reply with no maps leaves the state, time, array and lists as they were and raises no
        /// refresh.
        /// </summary>
        public void OnPVPMapInfo(ref byte[] data, int msgLen)
        {
            CMD_SSID_GANG_BID_MAPSC cmd_ssid_gang_bid_mapsc = new CMD_SSID_GANG_BID_MAPSC();
            cmd_ssid_gang_bid_mapsc.Decode(ref data, 0, msgLen);
            if ((cmd_ssid_gang_bid_mapsc.m_stBidMap.m_stMaps != null) && (cmd_ssid_gang_bid_mapsc.m_stBidMap.m_stMaps.Length > 0))
            {
                this.CurrentPVPState = (int)cmd_ssid_gang_bid_mapsc.m_stBidMap.m_dwMapStat;
                this.LeftTime = cmd_ssid_gang_bid_mapsc.m_stBidMap.m_dwStatLastTime;
                // The reply must hold at most 30 maps, or CopyTo throws ArgumentException. Slots
                // past the reply's length are cleared to null first.
                Array.Clear(this._pvpMapData, 0, this._pvpMapData.Length);
                cmd_ssid_gang_bid_mapsc.m_stBidMap.m_stMaps.CopyTo(this._pvpMapData, 0);
                this.CreatePVPInfo(this._pvpMapData);
            }
        }

        /// <summary>
        /// Only a positive amount produces a notice, with the amount inserted into the localized
        /// format string.
        /// </summary>
        private void OnSPINFO(ref byte[] data, int msgLen)
        {
            CMD_WORLDMAP_SPINFOSC cmd_worldmap_spinfosc = new CMD_WORLDMAP_SPINFOSC();
            cmd_worldmap_spinfosc.Decode(ref data, 0, msgLen);
            if (cmd_worldmap_spinfosc.m_dwSPSub > 0)
            {
                string text = string.Format(Localization.GetString("worldmap_sphint"), cmd_worldmap_spinfosc.m_dwSPSub);
                UIMsgCenter.SystemNotify(text, false, null, 0);
            }
        }

        /// <summary>
        /// Warps into the current map again at another node; returns false when there is no current
        /// map, and otherwise the result of Warp, which is always true.
        /// </summary>
        public bool ReWarp(uint nodeId)
        {
            SceneMap currentMap = this.CurrentMap;
            if (currentMap != null)
            {
                return this.Warp(currentMap.Id, nodeId, 0, 0);
            }
            return false;
        }

        /// <summary>
        /// The reply is handled by OnPVPMapInfo; a gang id of 0 is still sent.
        /// </summary>
        public void RequestPVPMapInfo(uint gangID)
        {
            CMD_SSID_GANG_BID_MAPCS pkg = new CMD_SSID_GANG_BID_MAPCS();
            pkg.m_dwGangId = gangID;
            pkg.Cmd = 18014;
            GameOnlineManager.MainConnection.SendMsg(pkg);
            UIMsgCenter.WaitForNetMsg(18014, 2f, 20f);
        }

        /// <summary>
        /// Unlike AutoBattleElite, this includes every copy in the chapter whatever its flags, and
        /// it does not limit the list to five ids.
        /// </summary>
        public void ResetElite(short chapterId)
        {
            List<int> dungeonIdList = new List<int>();
            EliteChapter eliteChapterByKey = Module<WorldmapModule>.Instance.EliteCopyInst.GetEliteChapterByKey(chapterId);
            if (eliteChapterByKey != null)
            {
                foreach (EliteCopyData data in eliteChapterByKey.copydata)
                {
                    dungeonIdList.Add((int)data._data.ID);
                }
            }
            List<int> mapIdListByDungeonList = this.GetMapIdListByDungeonList(dungeonIdList);
            CMD_WORLDMAP_ELITE_RESETCS pkg = new CMD_WORLDMAP_ELITE_RESETCS();
            pkg.m_dwMapIds_arraylen = (byte)mapIdListByDungeonList.Count;
            pkg.m_dwMapIds = mapIdListByDungeonList.ToArray();
            pkg.Cmd = 12908;
            GameOnlineManager.MainConnection.SendMsg(pkg);
        }

        /// <summary>
        /// Gang and role ids come from the master player; the reply goes to OnBidInfo, and the UI
        /// waits for it.
        /// </summary>
        public void SendBidInfo(uint mapID, int count)
        {
            CMD_SSID_GANG_BIDCS pkg = new CMD_SSID_GANG_BIDCS();
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            pkg.m_dwGangId = player.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
            pkg.m_dwMapID = mapID;
            pkg.m_dwRoleId = player.GetRoleDBID();
            pkg.m_dwBids = count;
            pkg.Cmd = 18013;
            GameOnlineManager.MainConnection.SendMsg(pkg);
            UIMsgCenter.WaitForNetMsg(18013, 2f, 20f);
        }

        /// <summary>
        /// The method returns before decoding when there is no master object, and for a temp role
        /// warped to the main city. In both cases _inWarping stays true. warpHandle fires before
        /// any state changes.
        /// </summary>
        private void OnWarp(ref byte[] data, int msgLen)
        {
            SpyBehavior.PostBehavior("OnWarp", string.Empty, string.Empty);
            if (Module<CharacterManager>.Instance.Master == null)
            {
                return;
            }
            CMD_WORLDMAP_WARPSC cmd_worldmap_warpsc = new CMD_WORLDMAP_WARPSC();
            cmd_worldmap_warpsc.Decode(ref data, 0, msgLen);

            //when is temp role and is mainmap,  wait for role data.
            GameObject player = Module<CharacterManager>.Instance.Master;
            Player p = player.GetComponent<Player>();
            uint tempRole = p.GetAttribute(CONSTANT.LIFEATT_IS_TEMP_ROLE);
            if (tempRole > 0 && cmd_worldmap_warpsc.m_dwMapID == _mainCityId)
            {
                return;
            }

            // ShowTyro gets true for a temp role and false otherwise, on every warp reply that
            // passes the checks above.
            bool b = false;
            if (tempRole > 0)
            {
                b = true;
            }
            TyroUI.Instance.ShowTyro(b);

            if (warpHandle != null)
            {
                warpHandle(cmd_worldmap_warpsc.m_bResult, cmd_worldmap_warpsc.m_dwMapID);
            }
            // Result 0 sets the current map, which is null if the id is not in the dictionary, and
            // changes state only for a known map. Result 1 always sends the player to the main
            // city, and result 2 does so only when no map is current. Other codes only clear the
            // warping flag.
            if (cmd_worldmap_warpsc.m_bResult == 0)
            {
                this._currentMap = this.GetSceneMap(cmd_worldmap_warpsc.m_dwMapID);
                this._currentMapEntry = (int)cmd_worldmap_warpsc.m_dwNodeID;
                if (this._currentMap != null)
                {
                    this.CheckState(this._currentMap.Type);
                }
            }
            else if (cmd_worldmap_warpsc.m_bResult == 1)
            {
                this.WarpMainCity();
            }
            else if ((cmd_worldmap_warpsc.m_bResult == 2) && (this._currentMap == null))
            {
                this.WarpMainCity();
            }
            this._inWarping = false;
        }

        /// <summary>
        /// Decodes the elite info reply and hands it to EliteCopy.
        /// </summary>
        private void OnWorldMapElite(ref byte[] data, int msgLen)
        {
            CMD_WORLDMAP_ELITEINFOSC cmd_worldmap_eliteinfosc = new CMD_WORLDMAP_ELITEINFOSC();
            cmd_worldmap_eliteinfosc.Decode(ref data, 0, msgLen);
            this._eliteCopy.OnWorldMapElite(cmd_worldmap_eliteinfosc);
        }

        /// <summary>
        /// The current map and dictionary are cleared and rebuilt from the tiles. A duplicate id
        /// keeps the first tile and logs a warning. Name and description stay null when the table
        /// has no row for the id.
        /// </summary>
        private void OnWorldMapInfo(ref byte[] data, int msgLen)
        {
            CMD_WORLDMAP_INFOSC cmd_worldmap_infosc = new CMD_WORLDMAP_INFOSC();
            cmd_worldmap_infosc.Decode(ref data, 0, msgLen);
            this._currentMap = null;
            this._mapDict.Clear();
            foreach (MapTile tile in cmd_worldmap_infosc.m_maps)
            {
                if (!this._mapDict.ContainsKey(tile.m_dwMapID))
                {
                    string name = null;
                    string desc = null;
                    WorldMapData mapData = WorldMapDataMgr.Instance._mapDataMgr.GetData((short)tile.m_dwMapID) as WorldMapData;
                    if (mapData != null)
                    {
                        name = mapData.name;
                        desc = mapData.desc;
                    }
                    SceneMap map = new SceneMap(tile.m_bType, tile.m_dwMapID, name, desc, tile.m_dwSceneTemplateID);
                    map.Open = (tile.m_bOpen != 0) ? true : false;
                    map.Unlock = (tile.m_bUnlock != 0) ? true : false;
                    map.Sweepable = (tile.m_bSweepable != 0) ? true : false;
                    foreach (uint num in tile.m_adjoinMaps)
                    {
                        map.AdjoinMaps.Add(num);
                    }
                    this._mapDict[tile.m_dwMapID] = map;
                }
                else
                {
                    Debug.LogWarning("Same map id founded when inserting in worldmap module");
                }
            }
            // This check tests for exactly 1, while OnWarp treats any positive value as a temp
            // role. A temp role gets a battle scene name, a pushed BattleState and a challenge
            // request with fixed ids, and it is not warped.
            this._mainCityId = cmd_worldmap_infosc.m_dwMainCityID;
            //if temp role, automatically go to battle.
            Player p = Module<CharacterManager>.Instance.MasterPlayer();
            if (p != null && p.GetAttribute(CONSTANT.LIFEATT_IS_TEMP_ROLE) == 1)
            {
                Module<WorldmapModule>.Instance.BattleScene = "BattleScene_posuichengzhan";

                StateManager.Instance.PushState("BattleState");

                CMD_CHALLENGE_MONSTERGROUPCS pkg = new CMD_CHALLENGE_MONSTERGROUPCS();
                pkg.Cmd = 13600;
                pkg.m_monsterGrpID = 1002;
                GameOnlineManager.MainConnection.SendMsg(pkg);
            }
            else if ((this._currentMap == null) || (this._currentMap.Id != cmd_worldmap_infosc.m_dwCurrentMapID))
            {
                this._showLoading = true;
                Debug.Log("WorldMapModule.OnWorldMapInfo mapid:" + cmd_worldmap_infosc.m_dwCurrentMapID.ToString() + " activityId:" + cmd_worldmap_infosc.m_dwActivityID.ToString());
                Module<ActivityManager>.Instance._nActivityId = (int)cmd_worldmap_infosc.m_dwActivityID;
                this.Warp(cmd_worldmap_infosc.m_dwCurrentMapID, cmd_worldmap_infosc.m_dwCurrentNodeID, cmd_worldmap_infosc.m_dwActivityID, cmd_worldmap_infosc.m_dwRoomID);
            }
        }

        /// <summary>
        /// The warping flag is raised before sending, and OnWarp clears it. The return value is
        /// always true and does not reflect the server's result.
        /// </summary>
        public bool Warp(uint mapId, uint nodeId, uint activityId = 0, uint roomid = 0)
        {
            this._inWarping = true;
            CMD_WORLDMAP_WARPCS pkg = new CMD_WORLDMAP_WARPCS();
            pkg.m_dwNodeID = nodeId;
            pkg.m_dwMapID = mapId;
            pkg.m_dwActivityID = activityId;
            pkg.m_dwRoomID = roomid;
            pkg.Cmd = 12902;
            GameOnlineManager.MainConnection.SendMsg(pkg);
            UIMsgCenter.WaitForNetMsg(12902, 2f, 60f);
            return true;
        }

        /// <summary>
        /// Node 0 is sent as the entry node; before any info reply the main city id is also 0.
        /// </summary>
        public bool WarpMainCity()
        {
            return this.Warp(this._mainCityId, 0, 0, 0);
        }

        public bool InWarping
        {
            get
            {
                return this._inWarping;
            }
        }

        /// <summary>
        /// Set to false in the constructor; this class does not change it afterwards.
        /// </summary>
        public bool InPVP { get; set; }

        public EliteCopy EliteCopyInst
        {
            get
            {
                return this._eliteCopy;
            }
        }

        public HintReason Reason { get; set; }

        public SceneMap CurrentMap
        {
            get
            {
                return this._currentMap;
            }
        }

        public int CurrentMapEntry
        {
            get
            {
                return this._currentMapEntry;
            }
        }

        public string BattleScene
        {
            get
            {
                return this._battleScene;
            }
            set
            {
                this._battleScene = value;
            }
        }

        /// <summary>
        /// The setter notifies autoBattleChangeHandle directly on every write.
        /// </summary>
        public bool IsAutoBattle
        {
            get
            {
                return this._isAutoBattle;
            }
            set
            {
                this._isAutoBattle = value;
                this.autoBattleChangeHandle(value);
            }
        }

        public bool IsElite
        {
            get
            {
                return this._isElite;
            }
        }

        /// <summary>
        /// Write-only; LoadCurrentMap reads the stored value.
        /// </summary>
        public bool ShowLoading
        {
            set
            {
                this._showLoading = value;
            }
        }

        /// <summary>
        /// Null until an info reply has listed the main city's map id.
        /// </summary>
        public SceneMap MainCity
        {
            get
            {
                return this.GetSceneMap(this._mainCityId);
            }
        }

        /// <summary>
        /// Each call allocates a new array in the dictionary's order, or an empty array when there
        /// are no maps, so callers never receive null.
        /// </summary>
        public SceneMap[] SceneMaps
        {
            get
            {
                SceneMap[] maps = null;
                if (this._mapDict.Values.Count > 0)
                {
                    maps = new SceneMap[this._mapDict.Values.Count];
                    this._mapDict.Values.CopyTo(maps, 0);
                    return maps;
                }
                return new SceneMap[0];
            }
        }

        /// <summary>
        /// Returns the live array, which the next PVP reply clears and overwrites.
        /// </summary>
        public MapData[] PVPMapData
        {
            get
            {
                return this._pvpMapData;
            }
        }

        public delegate void AutoBattleAccelerateEventHandle(int costTime);

        public delegate void AutoBattleFinishEventHandle();

        public delegate void AutoBattleGainEventHandle(int Coin, int Clover, int Exp, int Contribution, int Popularity);

        public delegate void AutoBattleMonsterEventHandle(Hashtable data);

        public delegate void AutoBattleOpenEventHandle(int mapID, int costTime);

        public delegate void AutoBattleStartEventHandle(int mapId, int costTime, int updateTime, bool bIsElite);

        public delegate void AutoBattleStopEventHandle();

        public enum HintReason
        {
            Null,
            Question,
            EquipAssemble
        }

        public delegate void RefreshPVPMapInfoEventHandler();

        public delegate void WorldMapOpenEventHandle(bool para);
    }
}
