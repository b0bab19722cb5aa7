/*
 * Drives the army-group battlefield HUD by decoding CMD_DUNGEON_BATTLEFIELD_INFOSC messages and
 * routing them by m_bType to food, player-list, buff and castle-owner handlers. Most of these
 * handlers are reached through the class's own events. The events and the network subscription are
 * attached when the UI block opens and detached when it closes. The same toggle builds and tears
 * down one AGNodeInfo widget per castle, fortress or provision node. Update then runs on
 * throttles: node occupancy every 0.3 seconds, a local food drain every second, the castle
 * countdown every frame, and a ten-second highlight after the castle changes hands. The static
 * Instance and Open let PopSettleInfo and PVPBuff reach the live view, while the battle lists,
 * self rank and buff levels are exposed for list widgets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CProto;
using UnityEngine;
using Assets.Core;
using Assets.Core.Network;
using Assets.Core.DataManager;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.GameModules.MessageModule;

public class PVPAGBattleUIView : MonoBehaviour {

    /// <summary>
    /// Number of buff slots read from the server's buff byte array; RefreshBuffInfo indexes slots 0
    /// to 3, so the array must hold at least this many entries.
    /// </summary>
    private const int _buffMax = 4;

    /// <summary>
    /// Last castle owner id seen, with -1 meaning none yet, so the first castle message never
    /// triggers the ownership-change highlight.
    /// </summary>
    private int _oldID = -1;
    
	public static PVPAGBattleUIView Instance = null;
		
	public UILabel FoodLabel;
	public UILabel CastleLabel;
	public PVPBuffController BuffCtl;
	public GameObject InfoTable;
	public UISlicedSprite CheckBg1;
	public UISlicedSprite CheckBg2;
	public AGBattleInfoList List;
	public UIBlock PVPAGBlock;
    public GameObject ExplainTable;
	public GameObject EffectPrefab;
	public UILabel TimeCountdown;
	
	/// <summary>
	/// Castle countdown end time on the realtimeSinceStartup clock, set as now plus the server
	/// countdown in seconds.
	/// </summary>
	private float _currentTime;
	private bool _isStart = false;
	
	// bool
	public static bool Open = false;
	
	/// <summary>
	/// realtimeSinceStartup value when the castle highlight began; Update removes it once more than
	/// 10 seconds have passed.
	/// </summary>
	private float _startHL;
	private bool _isHLCastle = false;
	
	// buff
    private List<int> _buffLevels = new List<int>();
    /// <summary>
    /// Kept index-parallel with _buffs, because PVPBuffController reads BuffLevels[i] for the i-th
    /// buff it displays.
    /// </summary>
    public List<int> BuffLevels { get{ return _buffLevels; } }

	// food
	private bool _init = false;
	/// <summary>
	/// Food stock and per-second use rate from the last food message; Update drains the total
	/// locally between server updates.
	/// </summary>
	private uint _foodTotal = 0;
	private uint _foodRate = 0;

	// list
	private BattleFieldDungeonPlayer[] _attackers;
	private BattleFieldDungeonPlayer[] _defenders;
	/// <summary>
	/// True when viewing the attacker side; set from the first decoded message and then changed
	/// only by SwitchAttack and SwitchDefend.
	/// </summary>
	private bool _isAttack = false;

	public AGBattleInfoItem SelfItem;
	private int _selfRank;
	private CProto.BattleFieldDungeonPlayer _selfPlayer;

	private GameObject _agNodeInfoPrefab;
	private float _lastRefresh = 0;
    private float _lastFoodRefresh = 0;

    /// <summary>
    /// Static so a settlement that arrives while the view is closed is still shown on the next
    /// open.
    /// </summary>
    private static bool _showInfoTable;

    public event RefreshAGBattleEventHandler refreshAGBattleEvent;
    public delegate void RefreshAGBattleEventHandler(CMD_DUNGEON_BATTLEFIELD_INFOSC info);

    public event RefreshAGBuffEventHandler refreshAGBuffEvent;
    public delegate void RefreshAGBuffEventHandler(byte[] buffs);

    public event RefreshAGFoodEventHandler refreshAGFoodEvent;
    public delegate void RefreshAGFoodEventHandler(uint count, uint rate);

    public event RefreshAGBattleListEventHandler refreshAGBattleListEvent;
    public delegate void RefreshAGBattleListEventHandler();

    private Assets.Core.DataManager.DataManager<FightBuffData> _fightBuffDataMgr = new Assets.Core.DataManager.DataManager<FightBuffData>();
    private List<FightBuffData> _buffs = new List<FightBuffData>();

    private List<LinkNode> _linkNodes = new List<LinkNode>();
    private List<AGNodeInfo> _linkNodesInfo = new List<AGNodeInfo>();

    public BattleFieldDungeonPlayer[] Attackers { get { return _attackers; } }
    public BattleFieldDungeonPlayer[] Defenders { get { return _defenders; } }
    public bool IsAttack { get { return _isAttack; } }

    public int SelfRank { get { return _selfRank; } }
    public CProto.BattleFieldDungeonPlayer SelfPlayer { get { return _selfPlayer; } }

    /// <summary>
    /// Flags that the settlement table should be shown, and opens it at once only if the view is
    /// currently open; otherwise OnUIToggle opens it later.
    /// </summary>
    public static void PopSettleInfo(BattleFieldDungeonRefresh info)
    {
        _showInfoTable = true;
        if (Open)
        {
            Instance.OpenInfoTable();
        }
    }

    /// <summary>
    /// Builds one yellow-tagged "name:description" line per active buff and shows them all in a
    /// single text tip.
    /// </summary>
    public void ShowBuffTip()
    {
        string buffDesText = string.Empty;
        foreach (FightBuffData buffData in _buffs)
        {
            buffDesText += "[ffff00]" + buffData.name + ":" + buffData.describe + "\n";
        }
        UITextTip.Instance.ShowText(buffDesText);
    }

    void Awake()
    {
        Instance = this;

		// Loaded once here and reused as the per-node widget prefab; if it fails to load,
		// OnUIToggle skips building node widgets.
		_agNodeInfoPrefab = ResourceMgr.Load("Prefabs/AGInfoForNode") as GameObject;
		
		InfoTable.SetActiveRecursively(false);
        ExplainTable.SetActiveRecursively(false);
    }

    void Update()
    {
		// Node widget refresh runs at most every 0.3 seconds, since each pass walks every player
		// event on every tracked node.
		if(_linkNodes == null)
		{
			return;
		}
			
		// refresh node info
		float now = Time.realtimeSinceStartup;
		if(now - _lastRefresh > 0.3f)
		{
			_lastRefresh = now;

			foreach(var itr in _linkNodesInfo)
			{
				if(itr != null)
				{
					UpdateNodeInfo(itr);
				}
			}
		}

        // count food rate
        if (now - _lastFoodRefresh > 1f)
        {
            _lastFoodRefresh = now;

            // Drains food once per second and clamps at zero instead of letting the unsigned total
            // wrap: a total of 250 at rate 100 reads 150, then 50, then 0. While food remains, the
            // highlight is removed; once it is zero and the label has text, the label is
            // highlighted.
            if (_foodTotal != 0)
            {
                if (_foodTotal <= _foodRate)
                {
                    _foodTotal = 0;

                }
                else
                {
                    _foodTotal -= _foodRate;
                }
                RefreshFoodInfo(_foodTotal, _foodRate);
                DestroyHL(FoodLabel.gameObject);
            }
            else
            {
                if (!string.IsNullOrEmpty(FoodLabel.text))
                {
                    HLObjt(FoodLabel.gameObject);
                }

            }


        }

		if(_isStart)
		{
			// Remaining seconds are truncated to int, so 12.7 seconds left displays as 12.
			float timeDown = _currentTime - Time.realtimeSinceStartup;
			
			// The countdown is shown from the stored end time; once it expires it shows zero.
			if(timeDown >= 0)
			{ 
				TimeCountdown.text = WelnoRio.Time2String((int)timeDown);
			}
			else
			{
			    TimeCountdown.text = WelnoRio.Time2String(0);
			}
		}
		
		// Clears the ownership-change highlight after 10 seconds, then stops checking until the
		// next change.
		if(_isHLCastle)
		{
			if(Time.realtimeSinceStartup - _startHL > 10)
			{
				DestroyHL(CastleLabel.gameObject);
				
				_isHLCastle = false;
			}
		}
    }

	/// <summary>
	/// Adds the effect only when the label has no children yet, so repeated calls every second
	/// never stack effects.
	/// </summary>
	private void HLObjt(GameObject objt)
	{
        if (objt.transform.GetChildCount() == 0)
        {
            GameObject go = NGUITools.AddChild(objt, EffectPrefab);
            go.transform.localPosition = new Vector3(-5, -0.3f, 0);
            go.transform.localScale = new Vector3(2.1f, 2.5f, 1);
        }

	}
	
	/// <summary>
	/// Removes the highlight effect that HLObjt attached as a child of the label.
	/// </summary>
	private void DestroyHL(GameObject objt)
	{
		if(objt.transform.GetChildCount() > 0)
		{
			for(int i = 0; i < objt.transform.GetChildCount(); i++)
			{
				GameObject ch = objt.transform.GetChild(i).gameObject;
				DestroyImmediate(ch);	
			}
		}
	}

    private void PurgeStaticInfo()
    {
        _showInfoTable = false;
        Instance = null;
    }

    /// <summary>
    /// Opening resets the countdown, highlight and last-owner state, then subscribes to the network
    /// and events. Closing undoes each subscription, so handlers are attached once per open.
    /// </summary>
    void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            // init
            _isStart = false;
			_isHLCastle = false;
			
			_oldID = -1;

			Open = true;
			
			InfoTable.SetActiveRecursively(false);
            ExplainTable.SetActiveRecursively(false);

            // Buff definitions must be loaded before any buff message arrives, because
            // RefreshBuffInfo looks them up by slot index.
            _fightBuffDataMgr.Load("Data/FightBuffData");

            // register
            GameOnlineManager.MainConnection.RegisterMsg((int)Command.CMD_DUNGEON_BATTLEFIELD_INFOSC, OnBattleInfo);

            // register battle info, food, buff event
            refreshAGBattleEvent += RefreshBattleInfo;
            // The same handlers are removed on close; without that, reopening would attach them
            // twice and each message would be processed twice.
            refreshAGBuffEvent += RefreshBuffInfo;
            refreshAGFoodEvent += RefreshFoodInfo;

            // nodes info
			var dungeonMgr = Module<DungeonModule>.Instance;
			if(dungeonMgr != null && _agNodeInfoPrefab != null)
			{
				// Keeps only castle, fortress and provision nodes; all other link nodes get no
				// occupancy widget.
				var linkNodes = dungeonMgr.State.LinkNodes;
				_linkNodes.Clear();
				foreach(var itr in linkNodes)
				{
                    if (itr.MarkedPvPEvent == LinkNode.MarkedEvent.PvpCastle || itr.MarkedPvPEvent == LinkNode.MarkedEvent.PvpFortress || itr.MarkedPvPEvent == LinkNode.MarkedEvent.PvpProvision)
                    {
						_linkNodes.Add(itr);
					}
				}

                if (_linkNodes != null)
                {
                    RefreshNodesInfo();
                }
			}

            // static
            if(_showInfoTable)
            {
                // Shows a settlement that PopSettleInfo flagged while the view was closed.
                OpenInfoTable();
            }
        }
        else
        {
            // unregister
            GameOnlineManager.MainConnection.UnregisterMsg((int)Command.CMD_DUNGEON_BATTLEFIELD_INFOSC, OnBattleInfo);
            refreshAGBattleEvent -= RefreshBattleInfo;
            refreshAGBuffEvent -= RefreshBuffInfo;
            refreshAGFoodEvent -= RefreshFoodInfo;

			// Node widgets are destroyed on close and rebuilt on the next open from the current
			// dungeon nodes.
			_linkNodes.Clear();
			DestroyNodeInfo();
			
            Open = false;

            // Drops any lingering castle or food highlight so it does not survive into the next
            // session.
            DestroyHL(CastleLabel.gameObject);
            DestroyHL(FoodLabel.gameObject);
        }

    }

	/// <summary>
	/// Does nothing until a battle-list message has supplied the local player's entry.
	/// </summary>
	public void RefreshSelf()
	{
		if(_selfPlayer != null)
		{
			SelfItem.ResetItem(_selfPlayer, _selfRank);
	    }
	}

	/// <summary>
	/// Formats from the _foodTotal and _foodRate fields; both callers pass exactly those values.
	/// </summary>
	private void RefreshFoodInfo(uint count, uint rate)
	{
		FoodLabel.text = string.Format(Localization.GetString("agbattle_food_tip"), _foodTotal, _foodRate);
	}
	
	/// <summary>
	/// The first call records the owner without highlighting. A later call with a different id
	/// highlights the castle label: for example, ids 0, 0 and then 5 highlight only on the third
	/// call. Every call restarts the countdown.
	/// </summary>
	private void RefreshCastleInfo(uint id, UInt16 countdown)
	{
		_isStart = true;
		
		if(_oldID == -1)
		{
			_oldID = (int)id;	
		}
		
		if(_oldID != id)
		{
			HLObjt(CastleLabel.gameObject);
			_startHL = Time.realtimeSinceStartup;
			
			_isHLCastle = true;
		}

		_currentTime = Time.realtimeSinceStartup + countdown;
		
		// Id 0 means no owner; for any other id, the army group's name is shown if it is known,
		// and otherwise the label keeps its previous text.
		switch(id)
		{
		case 0:
			CastleLabel.text = Localization.GetString("agbattle_castle_no");
			break;
		default:
			ArmyGroupInfo agInfo = Module<ArmyGroupManager>.Instance.GetAGInfo((int)id);
			if(agInfo != null)
			{
				CastleLabel.text = string.Format(Localization.GetString("agbattle_castle_own"), agInfo.AGName);
			}
			break;
		}

		_oldID = (int)id;
	}
	
	/// <summary>
	/// Copies the attacker and defender arrays only when the message carries entries, so a null or
	/// empty list keeps the previous copy. Rank and self entry are always replaced before list
	/// listeners are notified.
	/// </summary>
	private void RefreshBattleInfo(CMD_DUNGEON_BATTLEFIELD_INFOSC info)
	{
        if (info != null)
        {
            // player lists
            if (info.m_attackers != null && info.m_attackers.Length > 0)
            {
                _attackers = new BattleFieldDungeonPlayer[info.m_attackers.Length];
                info.m_attackers.CopyTo(_attackers, 0);
            }

            if (info.m_defenders != null && info.m_defenders.Length > 0)
            {
                _defenders = new BattleFieldDungeonPlayer[info.m_defenders.Length];
                info.m_defenders.CopyTo(_defenders, 0);
            }

            _selfRank = info.m_bListRank;
            _selfPlayer = info.m_myInfo;

			if(refreshAGBattleListEvent != null)
			{
				refreshAGBattleListEvent();
	    	}
        }
	}

	/// <summary>
	/// Needs HUDRoot to have an "AGNodesInfoRoot" child; without one, no widgets are made. A null
	/// widget is still added so _linkNodesInfo stays index-aligned with _linkNodes.
	/// </summary>
	private void RefreshNodesInfo()
	{
		_linkNodesInfo.Clear();

        var infoRoot = HUDRoot.go.transform.Find("AGNodesInfoRoot");
		
        // create
        if (infoRoot != null)
        {
            foreach (var itr in _linkNodes)
            {
                AGNodeInfo nodeInfo = null;

                var nodeObj = NGUITools.AddChild(infoRoot.gameObject, _agNodeInfoPrefab);

                if(nodeObj != null)
                {
                    nodeInfo = nodeObj.GetComponent<AGNodeInfo>();
                }

				_linkNodesInfo.Add(nodeInfo);

				if(nodeInfo != null)
                {
					nodeInfo.TargetLinkNode(itr);
                }
            }
        }
	}

	/// <summary>
	/// Destroys the widget objects, but the list is only cleared on the next RefreshNodesInfo.
	/// </summary>
	private void DestroyNodeInfo()
	{
		foreach(var itr in _linkNodesInfo)
		{
			UnityEngine.Object.Destroy(itr.gameObject);
		}
	}
	
	/// <summary>
	/// Counts players of the local player's army group on the node, including the local player when
	/// standing there. Every other player is counted as opposing, but only the first other group id
	/// seen is reported. For example, with own id 7 and event ids 7, 9 and 12, the result is self 1
	/// and other group 9 with count 2.
	/// </summary>
	private void UpdateNodeInfo(AGNodeInfo nodeInfo)
	{
		// get self ag id
		var mgr = Module<CharacterManager>.Instance;
		Player player = mgr.MasterPlayer();		
			
		var agID = (int)player.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
		
		int otherAGID = 0;
		int selfCount = 0;
		int otherCount = 0;
		
		DungeonModule dungeonMgr = Module<DungeonModule>.Instance;
		LinkNode curNode = nodeInfo.TargetNode;
		
		if(dungeonMgr.State.Current == curNode)
		{
			selfCount ++;
		}
		
		if(dungeonMgr != null && curNode != null)
		{
            foreach (var id in curNode.Events)
            {
				var linkEvent = dungeonMgr.State.GetLinkEvent(id);
                var entity = linkEvent.Widget as PlayerEvent;
				
				if(entity != null)
				{
					int remoteAGID = entity.RoleDyn.m_dwGangID;
					
					if(remoteAGID == agID)
					{
						selfCount ++;
					}
					else
					{
						if(otherAGID == 0)
						{
							otherAGID = remoteAGID;
						}
						otherCount ++;
				    }
				}
            }
			
			nodeInfo.SetAGCount(agID, selfCount, otherAGID, otherCount);
		}
	}
	
	/// <summary>
	/// Slot warnings fire only when the buff was absent from the previous list, so the check must
	/// run before _buffs is cleared. A slot holding 0 is inactive, and a nonzero value is its
	/// level.
	/// </summary>
	private void RefreshBuffInfo(byte[] buffs)
	{
		// less food
		if((!IsBuffExist(0)) && buffs[0] != 0)
		{
    	    UIMsgCenter.Warning(Localization.GetString("dungeon_fightbuff_lessfood"));
        }
		
		// defend
		if((!IsBuffExist(3)) && buffs[3] != 0)
		{
		    UIMsgCenter.Warning(Localization.GetString("dungeon_fightbuff_defend"));
		}

        _buffLevels.Clear();
        _buffs.Clear();
        for (int i = 0; i < _buffMax; i++)
        {
            if (buffs[i] != 0)
            {
                // Slot index i doubles as the FightBuffData key, and IsBuffExist matches on ID
                // against that same index.
                FightBuffData buffData = (_fightBuffDataMgr.GetData((short)i) as FightBuffData);
                if (buffData != null)
                {
                    _buffs.Add(buffData);
                    _buffLevels.Add(buffs[i]);
                }
            }
        }

		BuffCtl.InitialList(_buffs);
	}

    private bool IsBuffExist(short id)
    {
        foreach (FightBuffData buffData in _buffs)
        {
            if (buffData.ID == id)
            {
                return true;
            }
        }
        return false;
    }
	
    /// <summary>
    /// Decodes from offset 0 over msgLen bytes. m_bType selects the payload: 0 means food, 1 means
    /// player lists, 2 means buffs, and 3 means castle owner and countdown.
    /// </summary>
    private void OnBattleInfo(ref byte[] data, int msgLen)
    {
        CMD_DUNGEON_BATTLEFIELD_INFOSC info = new CMD_DUNGEON_BATTLEFIELD_INFOSC();
        info.Decode(ref data, 0, msgLen);

        if (!_init)
        {
            // m_bDefender of 0 puts the view on the attacker side.
            _isAttack = (info.m_bDefender == 0 ? true : false);
            _init = true;
        }

        // food
        if (info.m_bType == 0)
        {
            _foodTotal = info.m_dwProvision;
            _foodRate = info.m_dwProvisionUseRate;

            if (refreshAGFoodEvent != null)
            {
                refreshAGFoodEvent(_foodTotal, _foodRate);
            }
        }
        else if (info.m_bType == 1)
        {
            if (refreshAGBattleEvent != null)
            {
                refreshAGBattleEvent(info);
            }
        }
        else if (info.m_bType == 2)
        {
            // buff
            if (refreshAGBuffEvent != null)
            {
                refreshAGBuffEvent(info.m_fightBuff);
            }
        }
        else if (info.m_bType == 3)
        {
			RefreshCastleInfo(info.m_dwCastleOwner, info.m_wCountDown);
        }
    }

	/// <summary>
	/// Marks the block as a pop-up and highlights the tab that matches the current side.
	/// </summary>
	private void OpenInfoTable()
	{
		PVPAGBlock.IsPopUpUI = true;
		
        if (_isAttack)
        {
            CheckBg1.spriteName = "autobattle_timehl";
            CheckBg2.spriteName = "autobattle_timenormal";
        }
        else
        {
            CheckBg1.spriteName = "autobattle_timenormal";
            CheckBg2.spriteName = "autobattle_timehl";
        }

		InfoTable.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// When the table was a settlement, the module state is hidden and the player is warped to the
	/// main city unless already in InMainCityState.
	/// </summary>
	private void CloseInfoTable()
	{
		PVPAGBlock.IsPopUpUI = false;
		
		InfoTable.SetActiveRecursively(false);

		if(_showInfoTable)
		{
			UIMsgCenter.HideModuleState();
			
			string sname = StateManager.Instance.CurrentStateName;
			if (sname != "InMainCityState")
            {
				Module<WorldmapModule>.Instance.WarpMainCity();
            }
		}
	}
	
	/// <summary>
	/// Both switch methods set the side, swap the tab highlights and rebuild the list, which reads
	/// the side through IsAttack.
	/// </summary>
	private void SwitchAttack()
	{
		_isAttack = true;
		
        CheckBg1.spriteName = "autobattle_timehl";
        CheckBg2.spriteName = "autobattle_timenormal";

	    List.InitialList();
	}
	
	private void SwitchDefend()
	{
		_isAttack = false;
		
        CheckBg1.spriteName = "autobattle_timenormal";
        CheckBg2.spriteName = "autobattle_timehl";

	    List.InitialList();
	}
	
    private void OpenExplainTable()
    {
		PVPAGBlock.IsPopUpUI = true;
		
        ExplainTable.SetActiveRecursively(true);
    }
	
    private void CloseExplainTable()
    {
		PVPAGBlock.IsPopUpUI = false;
		
        ExplainTable.SetActiveRecursively(false);
    }

}
