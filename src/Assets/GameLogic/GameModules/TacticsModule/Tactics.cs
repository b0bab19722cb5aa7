/*
 * Manages tactics of two kinds, geniuses (TypeA) and formations (TypeB). Tactics is a read-only
 * record of one tactic's id, level, next-upgrade costs and display data, and TacticsModule holds
 * these records. At construction the module loads the static tactics table and builds unlock
 * tables from it. Server info replies then rebuild the owned tactics per kind, and upgrade replies
 * replace one entry and start a cooldown. Player level, feats and gold are cached by
 * RefreshAttribute, which is subscribed to TacticsRefreshMasterEvent, and the Judge methods
 * compare against that cache, so it must be filled before they give useful answers.
 */
using UnityEngine;
using System;
using CProto;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.Core.Network;
using Assets.GameLogic.Data;
using Assets.Core.DataManager;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.VIPModule;

namespace Assets.GameLogic.GameModules.TacticsModule
{
	public class Tactics
	{
        private uint _id;
        private uint _feats;
        private uint _level;
        private uint _updateLevel;
        private string _name;
        private string _description;
        private string _scriptName;
        private int _effect;

        /// <summary>
        /// AddDictionary passes the server's next-upgrade feat cost as feats and the required role
        /// level as updateLevel, so both describe the next upgrade, not the current one.
        /// </summary>
        public Tactics(uint id, uint feats, uint level, uint updateLevel, string name, string desc, string scriptName,int effect)
        {
            this._id = id;
            this._feats = feats;
            this._level = level;
            this._updateLevel = updateLevel;
            this._name = name;
            this._description = desc;
            this._scriptName = scriptName;
            this._effect = effect;
        }
        
        public uint ID
        {
            get { return _id; }
        }
        public string Name
        {
            get { return _name; }
        }
        public uint Level
        {
            get { return _level; }
        }
        public uint UpdateLevel
        {
            get { return _updateLevel; }
        }
        public string Description
        {
            get { return _description; }
        }
        public uint Feats
        {
            get { return _feats; }
        }
        public string ScriptName
        {
            get { return _scriptName; }
        }
        public int Effect
        {
            get { return _effect; }
        }
    }

    public class TacticsModule : IDisposable
    {
        /// <summary>
        /// Shortcut to the shared instance kept by Module&lt;TacticsModule&gt;.
        /// </summary>
        public static TacticsModule Instance { get { return Assets.Core.Module<TacticsModule>.Instance; } }
        public enum TacticsType
        {
            TypeA = 1,
            TypeB = 2,
        }

		/// <summary>
		/// Exclusive upper bound for table ids: CreateAllTacticsData loads ids 1 through 20.
		/// </summary>
		private const uint TacticsCountMax = 21;

        public delegate void TacticsRefreshDictEventHandler();
        public event TacticsRefreshDictEventHandler TacticsRefreshDictEvent;

        public delegate void TacticsRefreshMasterEventHandler();
        public event TacticsRefreshMasterEventHandler TacticsRefreshMasterEvent;

        public delegate void TacticsRefreshStarNodeEventHandler();
        public event TacticsRefreshStarNodeEventHandler TacticsRefreshStarNodeEvent;

		/// <summary>
		/// Holds TypeA tactics keyed by id; _formationDict holds TypeB, and _tacticsDict holds both
		/// kinds, sharing the same Tactics objects.
		/// </summary>
		private Dictionary<uint, Tactics> _geniusDict = new Dictionary<uint, Tactics>();

	    private Dictionary<uint, Tactics> _formationDict = new Dictionary<uint, Tactics>();

		private Dictionary<uint, Tactics> _tacticsDict = new Dictionary<uint, Tactics>();

		/// <summary>
		/// Static table rows by id, filled once in the constructor.
		/// </summary>
		private Dictionary<uint, TacticsData> _allTacticsData = new Dictionary<uint, TacticsData>();

		/// <summary>
		/// Maps a TypeA row's StarCount to its id, while _openLevelBDict maps a TypeB row's
		/// OpenLevel to its id.
		/// </summary>
		private Dictionary<int, uint> _openLevelADict = new Dictionary<int, uint>();

		private Dictionary<int, uint> _openLevelBDict = new Dictionary<int, uint>();

		/// <summary>
		/// Star counts of TypeA rows in table order; the TypeB open-level list beside it is sorted.
		/// </summary>
		private List<int> _openACountAList = new List<int>();

		private List<int> _openLevelBList = new List<int>();

		private uint _level;

		private uint _currentFeats;

        private uint _gold;
        
            
        /// <summary>
        /// realtimeSinceStartup at the last successful upgrade, used as the base of the cooldown
        /// deadline.
        /// </summary>
        private float _startTime;
        
        public int StarCount;

		/// <summary>
		/// Kind of the last table row read by either CreateTactics overload; it decides which
		/// dictionary the next server entry goes into.
		/// </summary>
		private TacticsType _tacticsType;

        private DataManager<TacticsData> _tacticsDataMgr = new DataManager<TacticsData>();
        
		/// <summary>
		/// Registers the handlers and subscribes RefreshAttribute, then loads the table;
		/// CreateAllTacticsData needs the table already loaded.
		/// </summary>
		private TacticsModule()
		{
			GameOnlineManager.MainConnection.RegisterMsg((int)COMMAND.CMD_TACTICS_INFO, OnWarp);
			GameOnlineManager.MainConnection.RegisterMsg((int)COMMAND.CMD_TACTICS_UPGRADE, OnUpgrade);
			GameOnlineManager.MainConnection.RegisterMsg ((int)COMMAND.CMD_TACTICS_COOLDOWN, OnTacticsCoolDown);

			TacticsRefreshMasterEvent += RefreshAttribute;
			_tacticsDataMgr.Load("Data/TacticsData");
			if (_allTacticsData != null)
			{
				CreateAllTacticsData();
			}
        }

	    /// <summary>
	    /// Absolute deadline in realtimeSinceStartup seconds; 0 means no cooldown is pending.
	    /// </summary>
	    public float TacticsCDTime
	    {
            get;
            set;
        }

        public bool TacticsVipLimit
	    {
		    get;
            set;
	    }

		public uint CurrentFeats
		{
			get
			{
				return _currentFeats;
			}
		}

		public uint Gold
		{
			get
			{
				return _gold;
			}
		}

		public Dictionary<uint, TacticsData> AllTacticsData
		{
			get
			{
				return _allTacticsData;
			}
		}

		public List<int> OpenLevelAList
		{
			get
			{
				return _openACountAList;
			}
		}

		public List<int> OpenLevelBList
		{
			get
			{
				return _openLevelBList;
			}
		}

		public Dictionary<int, uint> OpenLevelADict
		{
			get
			{
				return _openLevelADict;
			}
		}

		public Dictionary<int, uint> OpenLevelBDict
		{
			get
			{
				return _openLevelBDict;
			}
		}

	    public Tactics[] Geniuses
	    {
            get
            {
                // Copies into a new array on each call, so callers get an empty array rather than
                // null, and changing it does not touch the dictionary.
                Tactics[] result = null;
                Debug.Log(_geniusDict.Values.Count);
                if (_geniusDict.Values.Count > 0)
                {
                    result = new Tactics[_geniusDict.Values.Count];
                    _geniusDict.Values.CopyTo(result,0);
                }
                else
                {
                    result = new Tactics[0];
                }
	            return result;
            }
	    }

	    public Tactics[] Formations
	    {
            get
            {
                Tactics[] result = null;
                if (_formationDict.Values.Count > 0)
                {
                    result = new Tactics[_formationDict.Values.Count];
                    _formationDict.Values.CopyTo(result, 0);
                }
                else
                {
                    result = new Tactics[0];
                }

                return result;
            }
	    }

        /// <summary>
        /// Looks in geniuses first, then formations; an id found in neither makes the formation
        /// lookup throw KeyNotFoundException.
        /// </summary>
        public Tactics GetTactics(uint TacticasId)
        {
            if (_geniusDict.ContainsKey(TacticasId))
            {
                return _geniusDict[TacticasId];
            }
            else
            {
                return _formationDict[TacticasId];
            }
        }

	    public void Dispose()
		{
			GameOnlineManager.MainConnection.UnregisterMsg((int)COMMAND.CMD_TACTICS_INFO, OnWarp);
			GameOnlineManager.MainConnection.UnregisterMsg((int)COMMAND.CMD_TACTICS_UPGRADE, OnUpgrade);
            GameOnlineManager.MainConnection.UnregisterMsg((int)COMMAND.CMD_TACTICS_COOLDOWN, OnTacticsCoolDown);
			TacticsRefreshMasterEvent -= RefreshAttribute;

			// The collections are set to null, so the module cannot be used after Dispose.
			_geniusDict = null;
			_formationDict = null;
			_tacticsDict = null;
			_allTacticsData = null;
			_openLevelADict = null;
			_openLevelBDict = null;
			_openACountAList = null;
			_openLevelBList = null;
		}

		private void OnWarp(ref byte[] data, int msgLen)
		{
            Debug.Log("Sever callback");
			CMD_TACTICS_INFOSC rsp = new CMD_TACTICS_INFOSC();
			rsp.Decode(ref data, 0, msgLen);

			// All three dictionaries are rebuilt from scratch, so any tactic missing from the
			// reply disappears.
			_tacticsDict.Clear();
			_geniusDict.Clear();
			_formationDict.Clear();

			foreach (TacticsBase tacticsBase in rsp.m_astTactics)
			{
				CreateTactics(tacticsBase);
			}

			// The refresh event is raised only while the tactics view exists and is open.
			if (TacticsView.Instance != null && TacticsView.Instance.Opened())
			{
				FireTacticsRefreshDictEvent();
			}
		}

		public int GetStarCount()
		{
            return 0;
		}

		private void AddDictionary(Dictionary<uint, Tactics> dictionary, TacticsBase element, string name, string desc, string icon,int effect)
		{
			// Whether or not the id is already present, a new Tactics built from the server entry
			// replaces any earlier object under that id in both the given dictionary and
			// _tacticsDict, so both maps point at one instance.
			if (!dictionary.ContainsKey(element.m_dwTacticsID))
			{
				Tactics tactics = new Tactics(element.m_dwTacticsID, element.m_dwNextFeat, element.m_dwTacticsLevel, element.m_dwNextRoleLevel, name, desc, icon,effect);
				dictionary[element.m_dwTacticsID] = tactics;
				_tacticsDict[element.m_dwTacticsID] = tactics;
			}
			else
			{
				Tactics t = new Tactics(element.m_dwTacticsID, element.m_dwNextFeat, element.m_dwTacticsLevel, element.m_dwNextRoleLevel, name, desc, icon, effect);
				dictionary[element.m_dwTacticsID] = t;
				_tacticsDict[element.m_dwTacticsID] = t;
			}
		}

		private void OnUpgrade(ref byte[] data, int msgLen)
		{
            Debug.Log("update callback");
			CMD_TACTICS_UPGRADESC rsp = new CMD_TACTICS_UPGRADESC();
			rsp.Decode(ref data, 0, msgLen);

			// A result of 0 is success; any other value leaves all state unchanged in this
			// handler.
			if (rsp.m_bResutl == 0)
			{
			    TacticsBase tacticsBase = rsp.m_stNextTactics;
				CreateTactics(tacticsBase);
				// Tactics objects are read-only, so the selected item is pointed at the freshly
				// built object for the same id.
				TacticsView.SelectedTacticsItem.Tactics = _tacticsDict[TacticsView.SelectedTacticsItem.Tactics.ID];

				_startTime = Time.realtimeSinceStartup;
				// Stores a deadline, not a duration: with a cooldown of 600 and a current time of
				// 100, TacticsCDTime becomes 700.
				TacticsCDTime = rsp.m_dwCoolDownTime + _startTime;
			    // Firing this event runs RefreshAttribute, which re-reads level, feats and gold
			    // from the player before the view refreshes.
			    FireTacticsRefreshMasterEvent();
			    if (TacticsView.Instance.tacticsType == TacticsType.TypeA)
			    {
			        UIMsgCenter.Notify(Localization.GetString("tactics_success1"));
			        TacticsView.Instance.StarManager.CurrentStarMap.OneKey = true;
			    }
			    else
			    {
			        UIMsgCenter.Notify(Localization.GetString("tactics_success2"));
			    }
			    TacticsView.Instance.RefreshTactics();
                AudioManager.Instance.PlayEffect("E27");
			}
		}

		private void CreateTactics(TacticsBase tacticsBase)
		{
		    // Static data is looked up by id narrowed to short; when a row exists, its type picks
		    // the target dictionary, and types other than TypeA and TypeB add nothing.
		    TacticsData tacticsData = _tacticsDataMgr.GetData((short) tacticsBase.m_dwTacticsID) as TacticsData;
			string name = null;
			string desc = null;
			string icon = null;
            int effect = 0;

			if (tacticsData != null)
			{
				name = tacticsData.name;
                Debug.Log(name);
				desc = tacticsData.desc;
				icon = tacticsData.iconName;
			    effect = tacticsData.Effect;
			    _tacticsType = (TacticsType) tacticsData.type;
			}

			switch (_tacticsType)
			{
				case TacticsType.TypeA:
                    AddDictionary(_geniusDict, tacticsBase, name, desc, icon, effect);
					break;
				case TacticsType.TypeB:
                    AddDictionary(_formationDict, tacticsBase, name, desc, icon,effect);
					break;
				default:
					break;
			}
		}

        /// <summary>
        /// Builds a preview Tactics for a table row rather than an owned tactic: id 111, zero feats
        /// and level, and the row's OpenLevel as UpdateLevel. It also overwrites _tacticsType.
        /// </summary>
        private Tactics CreateTactics(TacticsData tacticsData)
		{
			string name = null;
			string desc = null;
			string icon = null;
		    int openLevel = tacticsData.OpenLevel;
            int effect = 0;

			if (tacticsData != null)
			{
				name = tacticsData.name;
                Debug.Log(name);
				desc = tacticsData.desc;
				icon = tacticsData.iconName;
                effect = tacticsData.Effect;
                _tacticsType = (TacticsType)tacticsData.type;
			}
		    return new Tactics(111,0,0,(uint)openLevel,name,desc,icon,effect);
		}

		private void CreateAllTacticsData()
		{
			_openACountAList.Clear();
			_openLevelBList.Clear();
			_openLevelADict.Clear();
			_openLevelBDict.Clear();

            // Loads ids 1 through 20, storing each lookup result under its id.
            for (uint i = 1; i < TacticsCountMax; i++)
			{
			    TacticsData tacticsData = _tacticsDataMgr.GetData((short) i) as TacticsData;
				_allTacticsData[i] = tacticsData;
			}

			// If two TypeA rows share a StarCount, the dictionary keeps the later id but the list
			// holds both values; TypeB behaves the same way by OpenLevel.
			foreach (uint dic in _allTacticsData.Keys)
			{
				switch (_allTacticsData[dic].type)
				{
					case (int)TacticsType.TypeA:
						_openLevelADict[_allTacticsData[dic].StarCount] = dic;
						_openACountAList.Add(_allTacticsData[dic].StarCount);
						break;
					case (int)TacticsType.TypeB:
						_openLevelBDict[_allTacticsData[dic].OpenLevel] = dic;
						_openLevelBList.Add(_allTacticsData[dic].OpenLevel);
						break;
					default:
						break;
				}
			}
            // 进阶战术队列有序
		    _openLevelBList.Sort();
		}

		/// <summary>
		/// The number of owned formations indexes the sorted TypeB open levels: with levels [10,
		/// 20, 30] and one formation owned, the level is 20 and that row's preview is returned.
		/// Once every formation is owned the level becomes 111, which yields null unless some row
		/// has OpenLevel 111.
		/// </summary>
		public Tactics CreateNextTactics(TacticsType type)
		{
		    int openLevel = 0;
            
            if (_formationDict.Keys.Count >= _openLevelBList.Count)
            {
                openLevel = 111;
            }
            else
            {
                openLevel = _openLevelBList[_formationDict.Keys.Count];
            }
            
            if (_openLevelBDict.ContainsKey(openLevel))
            {
                return CreateTactics(_allTacticsData[_openLevelBDict[openLevel]]);
            }
		    return null;
		}

		public void FireTacticsRefreshMasterEvent()
		{
			if (TacticsRefreshMasterEvent != null)
			{
				TacticsRefreshMasterEvent();
			}
		}

		public void FireTacticsRefreshDictEvent()
		{
			if (TacticsRefreshDictEvent != null)
			{
				Debug.Log("Fire event");
				TacticsRefreshDictEvent();
			}
		}

        /// <summary>
        /// Null until RefreshAttribute first runs; RequestData relies on that to fetch the player
        /// lazily.
        /// </summary>
        private Player _master = null;
        
        /// <summary>
        /// Fills the cache behind CurrentFeats, Gold and the Judge methods from the master player's
        /// level, contribution and gold.
        /// </summary>
        public void RefreshAttribute()
		{
			_master = Module<CharacterManager>.Instance.MasterPlayer();
			_level = _master.GetAttribute(CONSTANT.LIFEATT_LEVEL);
			_currentFeats = _master.GetAttribute(CONSTANT.LIFEATT_CONTRIBUTION);
			_gold = _master.GetAttribute(CONSTANT.LIFEATT_GOLD);
		}

		public bool JudgeFeats(uint tacticasId)
		{
			// Feats is the next-upgrade cost, so this is true when the cached feats cover it; an
			// id not in _tacticsDict throws KeyNotFoundException.
			uint feats = _tacticsDict[tacticasId].Feats;
			return feats <= _currentFeats ? true : false;
		}

		public bool JudgeLevel(uint tacticasId)
		{
			uint updateLevel = _tacticsDict[tacticasId].UpdateLevel;
			return _level >= updateLevel ? true : false;
		}

		public int JudgeGold(uint tacticasId)
		{
			// The gold price is the feat cost divided by 150, rounded up: 400 feats gives
			// ceil(2.67) = 3. The price is returned when cached gold covers it and 0 otherwise, so
			// 0 also comes back for a zero cost.
			int gold = Mathf.CeilToInt(_tacticsDict[tacticasId].Feats / 150.0f);
			return gold <= _gold ? gold : 0;
		}

        public void RequestData()
        {
		    if (_master == null)
		    {
                RefreshAttribute();
		    }
            Debug.Log("Request update");
            CMD_TACTICS_INFOCS request = new CMD_TACTICS_INFOCS();
            // The reply to this request is handled by OnWarp, which rebuilds the owned tactics.
            request.m_dwObjectID = _master.GetRoleID();
            request.Cmd = (ushort)COMMAND.CMD_TACTICS_INFO;
            GameOnlineManager.MainConnection.SendMsg(request);
        }
        
        public void SendRequest(uint tacticasId)
		{
			Debug.Log("send update");
			CMD_TACTICS_UPGRADECS request = new CMD_TACTICS_UPGRADECS();
			request.m_dwTacticsID = tacticasId;
			request.Cmd = (ushort)COMMAND.CMD_TACTICS_UPGRADE;
			GameOnlineManager.MainConnection.SendMsg(request);
		    // Called after sending so the UI waits for the upgrade reply handled by OnUpgrade.
		    UIMsgCenter.WaitForNetMsg((int) COMMAND.CMD_TACTICS_UPGRADE);
		}
		public void SendTacticsCoolDown()
		{
			CMD_TACTICS_COOLDOWNCS request = new CMD_TACTICS_COOLDOWNCS();
			request.Cmd = (ushort)COMMAND.CMD_TACTICS_COOLDOWN;
            // The price is computed at send time from the remaining cooldown.
            request.m_dwCostGold = (uint)CoolDownCost();
            GameOnlineManager.MainConnection.SendMsg(request);
            UIMsgCenter.WaitForNetMsg((int)COMMAND.CMD_TACTICS_COOLDOWN);
		}

        private void OnTacticsCoolDown(ref byte[] data, int msgLen)
        {
            CMD_TACTICS_COOLDOWNSC rsp = new CMD_TACTICS_COOLDOWNSC();
            rsp.Decode(ref data, 0, msgLen);
            if (rsp.m_bResult == 0)
            {
                // Clearing the deadline makes CoolDownCost return 0 from then on.
                TacticsCDTime = 0;
                UIMsgCenter.Notify(Localization.GetString("tactics_cooldownsuccess"));
            }
            else
            {
                UIMsgCenter.Warning("Cool down error.");
            }
        }

	    public int CoolDownCost()
	    {
	        // Costs one unit per started 120 seconds of remaining cooldown: 300 seconds left gives
	        // ceil(2.5) = 3. An expired or cleared cooldown gives a value of zero or below, which
	        // is clamped to 0, and a VIP level whose disableTacticsCD is non-zero also costs 0.
	        float lasttime = TacticsCDTime - Time.realtimeSinceStartup;
            int time = Mathf.CeilToInt(lasttime / 120);
            bool vipCanCoolDown = Module<VIPManager>.Instance.CurrentVipInfo.BasData.disableTacticsCD == 0 ? false : true;
            if (time < 0 || vipCanCoolDown )
            {
                time = 0;
            }
            return time;
        }
	}
}
