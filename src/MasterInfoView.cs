/*
 * Shows the master player's army rank, level, experience bar, copper, gold, stamina, combined
 * combat capacity and head icon, and reacts when these values change. Start draws once and then
 * subscribes RefreshView to formation and player info changes and HintVIP to VIP level refreshes;
 * OnDestroy removes those same delegates. RefreshView compares the stored level and combat
 * capacity with fresh values to decide whether to post level-up notices and whether to start the
 * combat capacity animation. That animation is a small state machine that AnimOver moves forward
 * one step per call. AddSP prices a stamina purchase from the number of purchases already made and
 * asks for confirmation or a recharge.
 */
using UnityEngine;
using System;
using CProto;
using Assets.Core;
using Assets.GameLogic.GameModules.BattleFormation;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.MessageModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.TacticsModule;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.GameLogic.GameModules.DailyGoalModule;
using Assets.GameLogic.GameModules.BenefitModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.Core.Helper;

public class MasterInfoView : MonoBehaviour
{
	public UILabel armyRank;
    public UISlider ExpBar;
	public UILabel Coin;
	public UILabel Money;
	public UILabel Strenth;
	public UILabel CombatCapacity;
	public UILabel Level;
	public UISprite HeadIcon;
	
	public TweenScale CCTweenScale;
	public TweenPosition CCTweenPos;
	public GameObject FlyingPrefab;
	
	/// <summary>
	/// Both delegates are kept in fields so that OnDestroy removes the same instances that Start
	/// added.
	/// </summary>
	private Assets.GameLogic.GameModules.BattleFormation.FormationChange _formationChangeEvent;
	private Assets.GameLogic.GameModules.CharacterModule.CharacterManager.PlayerInfoChange _playerInfoChange;	
	/// <summary>
	/// Zero means no level has been recorded yet, so the first refresh stores the level without
	/// posting level-up notices.
	/// </summary>
	private uint _oldLevel;
	/// <summary>
	/// Last combat capacity that was shown or queued for display; zero means it has not been set
	/// yet.
	/// </summary>
	private uint _combatCapacity;
	
	public static MasterInfoView Instance;
	
	private int _buySPCount;
	
	private enum CCAnimState
	{
		Idle,
		Fligh,
		Zoomout,
		Zoomin,
	}
	
	/// <summary>
	/// Starts as Idle; while it is Fligh, no new animation is started and OnEnable leaves the
	/// flying prefab alone.
	/// </summary>
	private CCAnimState _animState;
	private bool _isHint = true;
	 
	private void Awake() 
	{
		Instance = this;
	}	
	
	private void Start ()
	{
		RefreshView();					
		//-- battle formation changed event
		_formationChangeEvent = new FormationChange(OnFormationChanged);
        Module<BattleFormationMgr>.Instance.ChangeEvent += _formationChangeEvent;
		
		// -- player info changed event
		_playerInfoChange = new CharacterManager.PlayerInfoChange(OnPlayerInfoChange);
		Module<CharacterManager>.Instance.PlayerInfoChangeEvent += _playerInfoChange;
		Module<VIPManager>.Instance.refreshVipLevelHandler += HintVIP;
	}
	
	private void OnDestroy()
	{
		Module<BattleFormationMgr>.Instance.ChangeEvent -= _formationChangeEvent;
		Module<CharacterManager>.Instance.PlayerInfoChangeEvent -= _playerInfoChange;
		Module<VIPManager>.Instance.refreshVipLevelHandler -= HintVIP;
	}
	
	private void OnEnable()
	{
		// When no flight is running, the flying prefab is hidden after a very short delay; Invoke
		// looks the method up by the string name, so that string must match DisableFly.
		if (_animState != CCAnimState.Fligh)
		{
			Invoke("DisableFly", 0.001f);
		}
	}
	
	private void DisableFly()
	{
		FlyingPrefab.SetActiveRecursively(false);
	}
	
	private void RefreshView()
	{
    	var master = Module<CharacterManager>.Instance.MasterPlayer();
		// Without a master player, every label keeps its old value.
		if (!master) return;

		RefreshVip(master);
		
		uint level = master.GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
		// Example: with _oldLevel 5 and level 6, two notices are queued, tactics data and daily
		// goals are requested, the new-role hint runs, and the level is sent to analytics. On the
		// very first refresh, only the analytics call happens.
		if (_oldLevel != 0)
		{
			if (level > _oldLevel)
			{
				NotifyInfo info = new NotifyInfo();
				info.type = NotifyType._sprite;
				info.notifyString = "main_levelup";
				Module<MessageModule>.Instance.MessageMgr.addNotifyString( info );
				
				info = new NotifyInfo();
				info.type = NotifyType._string;
				info.notifyString = string.Format( Localization.GetString("mainui_levelup"), level );
				Module<MessageModule>.Instance.MessageMgr.addNotifyString( info );
				Module<TacticsModule>.Instance.RequestData();
				Module<DailyGoalManager>.Instance.EnlivenQuestQuery();
				SystemMessageView.Instance.HintNewRole((int)level);

                TalkingDataFacade.Inst.SetPlayerLevel((int)level);
			}
		}
        else {
            TalkingDataFacade.Inst.SetPlayerLevel((int)level);
        }
        _oldLevel = level;			
		Coin.text = WelnoRio.ShortenNumberString( master.GetAttribute(CONSTANT.LIFEATT_COPPER) );
		Money.text = WelnoRio.ShortenNumberString( master.GetAttribute(CONSTANT.LIFEATT_GOLD) );
		Strenth.text = master.GetAttribute(CONSTANT.LIFEATT_SP).ToString();
		
		var combatCapacity = GetCombatCapacity();
		// On the first refresh the label is written directly; the comparisons below then find
		// equal values, so no animation plays.
		if (_combatCapacity == 0)
		{
			_combatCapacity = combatCapacity;
			CombatCapacity.text = _combatCapacity.ToString();
		}
		
		// A rise starts the flight tween from its start position, and the flying prefab is shown
		// only if this object is active. A drop skips the flight and calls AnimOver, which goes
		// straight to the zoom step.
		if (_combatCapacity < combatCapacity)
		{
			if (_animState != CCAnimState.Fligh && CCTweenPos != null)
			{
				_animState = CCAnimState.Fligh;
				CCTweenPos.transform.localPosition = CCTweenPos.from;
                FlyingPrefab.SetActiveRecursively(gameObject.active);
				CCTweenPos.Reset();
				CCTweenPos.Play(true);
			}
		}
		else if(_combatCapacity > combatCapacity)
		{
			if (_animState != CCAnimState.Fligh)
			{
				_animState = CCAnimState.Fligh;
				AnimOver();
			}				
		}
		
		// Stored before the animation ends, so the label written in the Zoomin step shows the
		// newest value.
		_combatCapacity = combatCapacity;		

		Level.text = "Lv. " + level.ToString();
		HeadIcon.spriteName = CharacterManager.GetCharacterIcon( master.RoleBaseInfo.iconID );

		var upgradeExp = Module<CharacterManager>.Instance.GetUpgradeExp((short)level);		
		var currentExp = master.GetAttribute(CONSTANT.LIFEATT_EXP);
		
		// Guards against division by zero; for example, 30 exp toward a 120 upgrade gives a slider
		// value of 0.25.
		if (upgradeExp > 0)
		{
		    ExpBar.sliderValue = (float)currentExp/(float)upgradeExp;
		}

		short armyRankLV = (short)master.GetAttribute(CONSTANT.LIFEATT_ARMY_RANK);
		ArmyRankData armyRankData = ArmyRankDataManager.Instance.GetData(armyRankLV);
		// If no rank data exists for this rank level, the label keeps its previous text.
		if(armyRankData !=null)
		{
			armyRank.text = armyRankData.rankName;
		}
	}
	
	private void RefreshVip(Player master)
	{
		Module<VIPManager>.Instance.RefreshVipLevel(master);
	}
	
	private void HintVIP(int level)
	{
		NotifyInfo info = new NotifyInfo();
		info.type = NotifyType._sprite;
		info.notifyString = "main_viplevel";
		Module<MessageModule>.Instance.MessageMgr.addNotifyString( info );
		
		info = new NotifyInfo();
		info.type = NotifyType._string;
		info.notifyString = string.Format( Localization.GetString("mainui_viplevelup"), level );
		Module<MessageModule>.Instance.MessageMgr.addNotifyString( info );
	}
	
	/// <summary>
	/// Sums the master's own combat capacity and that of each buddy in the active formation. Cells
	/// with Order 0 and role IDs not found in the team are skipped. Example: master 1000, with
	/// placed buddies at 400 and 300, gives 1700. With no active formation, only the master's value
	/// is returned.
	/// </summary>
	private uint GetCombatCapacity()
	{
		var master = Module<CharacterManager>.Instance.MasterPlayer();		
		var combatCapacity = master.GetAttribute(CONSTANT.LIFEATT_COMBATCAPACITY);
		var formation = Module<BattleFormationMgr>.Instance.ActiveFormation;
		
		if (formation == null)
        {			
			return combatCapacity;
		}
		
		var team = Module<BuddyManager>.Instance.BuddyTeam;

        foreach (var iter in formation.Cells)
        {
            if (iter.Order == 0) continue;

            var buddy = team.GetBuddyByRoleID(iter.PlayerRoleID);
            if (!buddy) continue;

            combatCapacity += buddy.GetAttribute(CONSTANT.LIFEATT_COMBATCAPACITY);
        }
		
		return combatCapacity;
	}
	
	private void OnFormationChanged(ChangeReason reason)
	{
		RefreshView();
	}
	
	private void OnPlayerInfoChange(Player player)
	{
        RefreshView();
	}
	
	/// <summary>
	/// Each call moves one step through Fligh, Zoomout, Zoomin and Idle. Fligh plays the scale
	/// tween forward and moves the flying object far away. Zoomout plays the scale tween in
	/// reverse. Zoomin writes the stored value to the label. A call made while Idle does nothing.
	/// </summary>
	private void AnimOver()
	{
		if (_animState == CCAnimState.Fligh)
		{
			_animState = CCAnimState.Zoomout;
			if (CCTweenPos != null && CCTweenScale != null)
			{	
				CCTweenScale.Reset();
				CCTweenScale.Play(true);
				
				CCTweenPos.transform.localPosition = Vector3.one * 999999;
			}
		}
		else if(_animState == CCAnimState.Zoomout)
		{
			_animState = CCAnimState.Zoomin;
			CCTweenScale.Play(false);
		}
		else if(_animState == CCAnimState.Zoomin)
		{
			CombatCapacity.text = _combatCapacity.ToString();
			_animState = CCAnimState.Idle;
		}
	}

	public void AddSP()
	{
		var master = Module<CharacterManager>.Instance.MasterPlayer();
		_buySPCount = (int)Module<BenefitModule>.Instance.BuySPCount;
		// Price grows by 5 per earlier purchase, starting at 20 and capped at 100. For example, 3
		// earlier buys cost 35, and 16 or more cost 100.
		int curPrice = 5 * _buySPCount + 20;
		curPrice = curPrice > 100 ? 100 : curPrice;
		int maxPurCount = (int)Module<VIPManager>.Instance.CurrentVipInfo.BasData.buySPTimes;
		// Remaining purchases allowed at the current VIP level. Zero or fewer shows the "no times"
		// notice instead.
		int chance = maxPurCount - _buySPCount;
		if (chance > 0)
		{
			// Without enough gold, a yes/no box is shown and EnchargeMoney handles the answer.
			if (master.GetAttribute(CONSTANT.LIFEATT_GOLD) < curPrice)
			{
				UIMsgCenter.MsgBox( string.Format(Localization.GetString("notify_addSP_nomoney"), (int)40, (int)curPrice ),
				UIMsgBox.ButtonType.YESNO, EnchargeMoney, false, Localization.GetString("consume_encharge"));
			}
			else
			{
				// When the hint setting is on, a confirmation box with a checkbox is shown first;
				// otherwise the purchase request is sent at once.
				if (Module<GameSettingModule>.Instance.AddSPHint)
				{
					UIMsgCenter.MsgBox(string.Format(
					Localization.GetString("mainui_addsp_notify"), (int)curPrice, (int)40, chance),
					UIMsgBox.ButtonType.YESNO_CHECK, EnsureUseMoney);
				}
				else
				{
					Module<BenefitModule>.Instance.BuySP((uint)_buySPCount);
				}
			}
		}
		else
		{
			UIMsgCenter.Notify(Localization.GetString("mainui_addsp_notimes"), false);
		}
	}
	
	private void EnsureUseMoney(UIMsgBox.Result result)
	{
		// On yes, ticking the checkbox turns later confirmations off. On any other answer,
		// confirmations are turned back on.
		if (result.ResultID == UIMsgBox.ResultID.YES)
		{
			Module<BenefitModule>.Instance.BuySP(1);
			Module<GameSettingModule>.Instance.AddSPHint = !result.Checked;
		}
		else
		{
			Module<GameSettingModule>.Instance.AddSPHint = true;
		}
	}
	
	private void EnchargeMoney(UIMsgBox.Result result)
	{
		// Only a yes answer opens the Recharge block.
		if (result.ResultID == UIMsgBox.ResultID.YES)
		{
			MainUI.Instance.ToggleUIBlock("Recharge");
		}
	}
}
