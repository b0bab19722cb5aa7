/*
 * Runs the battle screen's overlay in two phases. While fighting, it shows both sides' names and
 * levels or a boss bar, and sometimes a rank panel. After short countdowns it shows a skip button
 * and a speed toggle. refreshBossHP and refreshBossMP only store target fractions, and Update
 * eases the sliders toward them every frame. Once the battle module holds a CMD_FIGHT_FINSC
 * result, initResultUI sets _showResult and ShowResult builds a win, arena or loss panel. A win is
 * filled in stages by showWinResult, ResultBGShown, ResultIconShown and onWinClose. OnUIToggle
 * clears _showResult and rearms both countdowns whenever the screen opens.
 */
using System;
using UnityEngine;

using Assets.Core;
using Assets.Core.Helper;

using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.BattleModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.InlayModule;
using Assets.GameLogic.GameModules.MessageModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using CProto;
using Object = UnityEngine.Object;

public class FightView : MonoBehaviour
{
	public GameObject BattleInfo;
	public GameObject bossInfo;
	public GameObject playerInfo;
	public GameObject BattleResult;
	public GameObject BattleEnd;
	public Transform accelerateBtn;
	public Transform resultBtn;
	
	public GameObject rank_advance;
	
	public UILabel LeftPartName;
	public UILabel RightPartName;
	public UILabel bossName;
	public UISlider HPSlider;
	public UISlider angrySlider;
	public UISlider expSlider;
	public UILabel[] awardLabels;
	public UISprite[] awardIcons;
	public CellTable ItemTable;
	public UISprite WinTitle;
	public UISprite LoseTitle;
	public UISprite prizeTitle;
	public UILabel armyGroupAward;
	
	public UISprite ResultBG;
	public GameObject WinContent;
	public GameObject LoseContent;
	public	PromptList		_promptList;
	public GameObject PrizeContent;
	public GameObject prizeEffectPrefab;

	public UILabel SnatchingResultLabel;
	public UISprite SnatchingPrizeSprite;
	public UILabel SnatchingPrizeCnt;
	
	/// <summary>
	/// Target fill (0 to 1) for HPSlider, written only by refreshBossHP and approached gradually in
	/// Update.
	/// </summary>
	private float bossHpProg;
	/// <summary>
	/// Target fill for angrySlider, written only by refreshBossMP.
	/// </summary>
	private float bossMpProg;
	/// <summary>
	/// Target fill for expSlider, written by showEXP from the post-battle experience; Update only
	/// moves the bar upward toward it.
	/// </summary>
	private float _expProg;
	/// <summary>
	/// Set by showEXP when the level rose during the battle; Update then fills the bar to full,
	/// snaps it to 0 and clears the flag before climbing to _expProg.
	/// </summary>
	private bool doubleSlider;
	/// <summary>
	/// True from initResultUI until OnUIToggle opens the screen again; while true, Update skips
	/// both countdowns and tap handling but keeps easing the sliders.
	/// </summary>
	private bool _showResult;
	
	/// <summary>
	/// Handle of the win or loss sound so OnFightOver can terminate it; null when nothing is
	/// playing.
	/// </summary>
	private		AudioControl 	_resultEffect;

	/// <summary>
	/// Rank buff row looked up in RefreshBattleInfo; when no row matches it stays null,
	/// handleRankAdvantage does nothing and onShowTips shows no tip.
	/// </summary>
	Assets.GameLogic.Data.ArmyRankBuffData arbData;
	
	/// <summary>
	/// Assigned in Awake and cleared in OnDestroy, so callers see null once the view is gone; a
	/// second FightView would replace the first.
	/// </summary>
	public static FightView Instance;

	/// <summary>
	/// Seconds until the skip button appears; reset to 3 by OnUIToggle, and set to -1 by
	/// initResultUI so the countdown never fires in the result phase.
	/// </summary>
	private float _quickEndTime = 3f;
	/// <summary>
	/// Seconds until the accelerate button appears; reset to 3 by OnUIToggle, and not touched by
	/// initResultUI.
	/// </summary>
	private float _accelerateTime = 3f;

	// Use this for initialization
	
	void Awake()
	{
		Instance = this;
		Assets.Core.Module<ArmyGroupManager>.Instance.OnWelfareBuff();
	}
	
	void OnDestroy()
	{
		Instance = null;
	}
	
	/// <summary>
	/// When the result carries a prize item id above 0, the win panel gives way to the prize panel
	/// and the player leaves later through OnClosePrize; otherwise the fight ends at once.
	/// </summary>
	public void onWinClose() {
		CMD_FIGHT_FINSC result = Assets.Core.Module< BattleModule >.Instance.ResultManager.Result;
		if (result.m_prizeItem > 0){
			WinContent.SetActiveRecursively(false);
			showPrizeResult();
		}
		else {
			OnFightOver();
		}
	}
	
    /// <summary>
    /// The result sound is stopped before the battle module is disposed and the state popped (or, for the
    /// temporary role, the main city warped to), so it does not keep playing in the previous state.
    /// </summary>
    public void OnFightOver()
    {
		if(_resultEffect != null)
		{
			AudioManager.Instance.Terminate(_resultEffect);
			_resultEffect = null;
		}
        // The temporary role's battle ends in the main city, as a story's warp does: on the way the server ends the
        // temporary role (12015 and the role's data reach this battle), and the city takes the battle's place.
        Player player = Assets.Core.Module<CharacterManager>.Instance.MasterPlayer();
        if (player != null && player.GetAttribute(CONSTANT.LIFEATT_IS_TEMP_ROLE) == 1)
        {
            Assets.Core.Module<Assets.GameLogic.GameModules.Worldmap.WorldmapModule>.Instance.WarpMainCity();
            return;
        }
        Assets.Core.Module<BattleModule >.Instance.Dispose();
        StateManager.Instance.PopState();
    }

    /// <summary>
    /// Acts only when the UI block opens. It returns the screen to the in-fight phase: result,
    /// boss, rank and button objects are hidden, the prize title is off, and both countdowns
    /// restart at 3 seconds. The main buttons are hidden while the chat table stays, and an open
    /// chat view is closed.
    /// </summary>
    void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            MainUI.Instance.ButtonController.ShowButtons(false);
            MainUI.Instance.ButtonController.ShowChatTable(true);
            if (ChatView.Instance != null && ChatView.Instance.Opened())
            {
                ChatView.Instance.CloseUI();
            }

            BattleInfo.SetActiveRecursively(false);
            bossInfo.SetActiveRecursively(false);
            BattleResult.SetActiveRecursively(false);
            accelerateBtn.gameObject.SetActiveRecursively(false);
            resultBtn.gameObject.SetActiveRecursively(false);
			rank_advance.SetActiveRecursively(false);
			prizeTitle.enabled = false;
            _quickEndTime = 3;
			
			_showResult = false;
			
			_accelerateTime = 3;
        }
    }

	/// <summary>
	/// An isAttackBuff of 1 gives the crossed-sword title, the advantaged sprite and a green "me"
	/// prefix. Any other value gives the skull, the disadvantaged sprite and a red "enemy" prefix.
	/// Both append the buff description in the same colour. Child objects are found by name, and a
	/// missing child is skipped.
	/// </summary>
	protected void handleRankAdvantage(uint isAttackBuff) 
	{
		if (arbData != null) {
			rank_advance.SetActiveRecursively(true);
			
			if(isAttackBuff == 1) {
				Transform tran_title = rank_advance.transform.FindChild("title");
				if (tran_title != null) {
					UISprite title_sprite = tran_title.gameObject.GetComponent<UISprite>();
					title_sprite.spriteName = "cross_sword";
				}
				
				Transform tran_advance = rank_advance.transform.FindChild("advantage");
				if (tran_advance != null) {
					UISprite advance_sprite = tran_advance.gameObject.GetComponent<UISprite>();
					advance_sprite.spriteName = "rank_advantaged"; 
				}
				
				Transform tran_label = rank_advance.transform.FindChild("Label");
				if (tran_label != null) {
					UILabel content_label = tran_label.gameObject.GetComponent<UILabel>();
					content_label.text = "[00ff00]" + Localization.GetString("me") + "[DAC073]" + arbData.description;
				}
			} else {
				Transform tran_title = rank_advance.transform.FindChild("title");
				if (tran_title != null) {
					UISprite title_sprite = tran_title.gameObject.GetComponent<UISprite>();
					title_sprite.spriteName = "skull";
				}
				
				Transform tran_advance = rank_advance.transform.FindChild("advantage");
				if (tran_advance != null) {
					UISprite advance_sprite = tran_advance.gameObject.GetComponent<UISprite>();
					advance_sprite.spriteName = "rank_disadvantaged"; 
				}
				
				Transform tran_label = rank_advance.transform.FindChild("Label");
				if (tran_label != null) {
					UILabel content_label = tran_label.gameObject.GetComponent<UILabel>();
					content_label.text = "[ff0000]" + Localization.GetString("enemy") + "[DAC073]" + arbData.description;
				}
			}
		}
	}

	/// <summary>
	/// Reads the fighter data, resolves the rank buff and hides the rank panel. Then it lays out
	/// the screen by HpShowType: 0 shows the two-sided BattleInfo, 1 shows the boss bar, and any
	/// other value leaves both objects as they were.
	/// </summary>
	public void RefreshBattleInfo()
	{
        CMD_FIGHT_MEMBERSC data = Assets.Core.Module< BattleModule >.Instance.PlayerMgr.Fighters;

		uint isAttackBuff = data.iAttackFlag;
		uint armyRankBuffId = data.iArmyRankBuffID;
		// The buff id is narrowed to short for the lookup.
		arbData = Assets.Core.Module< ArmyRankBuffDataManager >.Instance.GetData((short)armyRankBuffId);
		
		rank_advance.SetActiveRecursively(false);
		
		
        if (Assets.Core.Module< BattleModule >.Instance.HpShowType == 0)
        {
            BattleInfo.SetActiveRecursively(true);
            bossInfo.SetActiveRecursively(false);
        }
        else if (Assets.Core.Module< BattleModule >.Instance.HpShowType == 1)
        {
            BattleInfo.SetActiveRecursively(false);
            bossInfo.SetActiveRecursively(true);
        }

        Assets.GameLogic.GameModules.BattleModule.BattlePlayerManager.BattlePartInfo battleinfo;
        battleinfo = Assets.Core.Module< BattleModule >.Instance.PlayerMgr.GetBattlePartInfo();
        LeftPartName.text = battleinfo.LeftPartName + " (Lv. " + battleinfo.LeftPartLevel + ")";
        RightPartName.text = battleinfo.RightPartName + " (Lv. " + battleinfo.RightPartLevel + ")";
        // The boss label reuses the left side's name and level, prefixed with a yellow colour tag.
        bossName.text = "[ffff00]" + battleinfo.LeftPartName + " (Lv. " + battleinfo.LeftPartLevel + ")";
		
		// The rank panel appears only when the two ranks differ and at least one is below 8. For
		// example, 5 against 9 shows it, while 9 against 10 or 5 against 5 does not.
		if(data.iAttackArmyRank != data.iDefendArmyRank)
		{
			if( data.iAttackArmyRank <8 || data.iDefendArmyRank <8 )
			{
				handleRankAdvantage(isAttackBuff);
			}
		}
	}

	/// <summary>
	/// Stores current over max as a fraction, clamped to 1 when current is at or above max. For
	/// example, 300 of 1200 gives 0.25, and 1200 of 1000 gives 1.
	/// </summary>
	public void refreshBossHP(int maxHP ,int curHP)
	{
		if(curHP < maxHP)
			bossHpProg = (float)curHP/maxHP;
		else
			bossHpProg = 1;			
	}
	
	/// <summary>
	/// Works like refreshBossHP, and also writes "cur/max" to a label under angrySlider when one
	/// exists. For example, 40 and 100 give 0.4 and "40/100".
	/// </summary>
	public void refreshBossMP(int maxAngry, int curAngry)
	{
		if(curAngry < maxAngry)
			bossMpProg = (float)curAngry/maxAngry;
		else
			bossMpProg = 1;
		UILabel angryex = angrySlider.GetComponentInChildren<UILabel>();
		if(angryex != null)
		{
			angryex.text = curAngry.ToString()+"/"+maxAngry.ToString();
		}
	}

	
	// Update is called once per frame
	void Update ()
	{
		if (_showResult == false)
		{
		    // The countdown only runs while positive. Once it drops below -epsilon the button
		    // shows, and the now-negative value stops further decrements, so the block fires once
		    // per arming.
		    if (_quickEndTime > float.Epsilon)
		    {
		        _quickEndTime -= Time.deltaTime;
		        if (_quickEndTime < -float.Epsilon)
		        {
                    Player player = Assets.Core.Module<CharacterManager>.Instance.MasterPlayer();
                    // A temporary role never gets the skip button, because its battle ends through
                    // the main-city warp in OnFightOver.
                    if (player != null && player.GetAttribute(CONSTANT.LIFEATT_IS_TEMP_ROLE) != 1)
                    {
		                resultBtn.gameObject.SetActiveRecursively(true);
						rank_advance.SetActiveRecursively(false);
		                // BattleEnd is re-anchored after a button inside it becomes visible.
		                BattleEnd.GetComponent<UIAnchor>().ResetPos();
                    }
		        }
		    }
		    
			if (_accelerateTime > float.Epsilon)
		    {
		        _accelerateTime -= Time.deltaTime;
		        if (_accelerateTime < -float.Epsilon)
		        {
		            accelerateBtn.gameObject.SetActiveRecursively(true);
					Transform tran_label = accelerateBtn.FindChild("Label");
					string sLabelText = Localization.GetString("fight_accelerate");
                    // The label matches the current speed. A fightSpeed of 3.5 is the value the
                    // toggle switches to when it shows fight_resume, so the same text appears
                    // here.
                    if (WelnoRio.fightSpeed == 3.5f)
                   	{
                       sLabelText = Localization.GetString("fight_resume");
                   	}
					if (tran_label != null) {
						UILabel label = tran_label.gameObject.GetComponent<UILabel>();
                       	label.text = sLabelText;
					}					
		            BattleEnd.GetComponent<UIAnchor>().ResetPos();
		        }
		    }
		    
            // A single-finger release, with the chat closed, casts a ray from the main camera
            // through the touch point. The first collider hit gets OnTouched, with no error if
            // nothing handles it.
            if (InputEx.exTouchCount() == 1 && !ChatView.Instance.Opened())
            {
                InputEx.TouchEx touch = InputEx.exGetTouch(0);
                if (touch.phase == TouchPhase.Ended && Camera.main != null)
                {
                    Ray ray = Camera.main.ScreenPointToRay(touch.position);
                    RaycastHit rayInfo;
                    if (Physics.Raycast(ray, out rayInfo))
                    {
                        rayInfo.collider.SendMessage("OnTouched", SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
		}
		
		// Each frame closes 30% of the remaining gap. From 1.0 toward 0.25 the bar reads 0.775,
		// then 0.6175, and so on; the rage bar uses 10%. The speed therefore follows the frame
		// count, not elapsed time.
		if(HPSlider.sliderValue != bossHpProg)
		{
			HPSlider.sliderValue += (bossHpProg - HPSlider.sliderValue)*0.3f;
		}
		
		if(angrySlider.sliderValue != bossMpProg)
		{
			angrySlider.sliderValue += (bossMpProg - angrySlider.sliderValue)*0.1f;
		}
		
		if(doubleSlider)
		{
			// Climbs by 10% of the gap to full until within 0.1 of it. For example, from 0.8 the
			// steps are 0.82, 0.838, and so on; past 0.9 the bar snaps to 0 and the normal branch
			// takes over.
			if(1 - expSlider.sliderValue > 0.1f)
				expSlider.sliderValue += (1 - expSlider.sliderValue) * 0.1f;
			else
			{
				doubleSlider = false;
				expSlider.sliderValue = 0;
			}
		}
		else
		{
			// Only moves up and stops once within 0.1 of the target. For example, toward 0.65 from
			// 0 it reads 0.065, 0.1235, and so on, halting after it exceeds 0.55; a lower target
			// leaves the bar where it is.
			if(_expProg - expSlider.sliderValue > 0.1)
				expSlider.sliderValue += (_expProg - expSlider.sliderValue) * 0.1f;
		}
        
	}

	/// <summary>
	/// The checks run in order. A VIP skip ends the battle locally. Otherwise a held skip item
	/// sends the skip request with second argument 1. Otherwise a yes/no box built from
	/// fight_skip_consume and the count 1 asks first, and EnGoldSkip sends the request with second
	/// argument 2 on yes.
	/// </summary>
	void OnQuickEnd()
	{
		if (CheckVipEnable() == true)
		{
			EndBattle();
		}
		else if (CheckSkipItemEnable() == true)
		{
            Assets.Core.Module< BattleModule >.Instance.SendSkipBattle(1, 1);
		}
		else 
		{
			UIMsgCenter.MsgBox(string.Format(Localization.GetString("fight_skip_consume"), 1), UIMsgBox.ButtonType.YESNO, EnGoldSkip,false,null,null,null);
		}
	}
	
	void EnGoldSkip(UIMsgBox.Result result)
	{
		if (result.ResultID == UIMsgBox.ResultID.YES){
			 Assets.Core.Module< BattleModule >.Instance.SendSkipBattle(1, 2);
		}
	}
	
	/// <summary>
	/// The bottom bar with the skip and speed buttons is hidden before the battle module runs its
	/// quick end.
	/// </summary>
	public	void	EndBattle()
	{
		BattleEnd.SetActiveRecursively(false);
        Assets.Core.Module<BattleModule>.Instance.QuickEnd();
	}
	
	bool CheckVipEnable()
	{
		bool bRet = false;
		// VIP skipping is allowed only when the current VIP level's endBattleTime equals exactly
		// 1.
		if (Assets.Core.Module< VIPManager>.Instance.CurrentVipInfo.BasData.endBattleTime == 1)
		{
			bRet = true;
		}
		return bRet;
	}
	
	bool CheckSkipItemEnable()
	{
		bool bRet = false;
		
		bRet = Assets.Core.Module< ItemBag>.Instance.HaveSkipItem();
		
		return bRet;
	}

    /// <summary>
    /// Toggles fightSpeed between 3.5 and 1.382; any value other than 3.5 switches to 3.5. The
    /// label always names what the next press will do, showing fight_resume while at 3.5.
    /// </summary>
    void showLabelInAccelerateBtn()
    {
        Transform tran_label = accelerateBtn.FindChild("Label");
		
        if (WelnoRio.fightSpeed == 3.5f)
        {
            WelnoRio.fightSpeed = 1.382f;
            
            string sLabelText = Localization.GetString("fight_accelerate");
            if (tran_label != null) 
            {
                UILabel label = tran_label.gameObject.GetComponent<UILabel>();
                label.text = sLabelText;
            }
        }
        else
        {
            WelnoRio.fightSpeed = 3.5f;
            
            string sLabelText = Localization.GetString("fight_resume");
            if (tran_label != null) 
            {
                UILabel label = tran_label.gameObject.GetComponent<UILabel>();
                label.text = sLabelText;
            }
        }
    }

	void OnAccelerate()
	{
	    showLabelInAccelerateBtn();
		// The battle module's speed factor is copied after the toggle, so the label and the actual
		// speed stay in step.
		Assets.Core.Module<BattleModule>.Instance.speedFactor = WelnoRio.fightSpeed;
	}
	
	
	/// <summary>
	/// Swaps to the prize title and shows the prize panel with its PrizeItem button hidden until
	/// onShowPrize. The background is set to y 0 and a height scale of 370. The title's scale tween
	/// is reset before playing so it restarts from the beginning.
	/// </summary>
	void showPrizeResult()
	{
		WinTitle.enabled = false;
		LoseTitle.enabled = false;
		prizeTitle.enabled = true;
		
		PrizeContent.SetActiveRecursively(true);
		Transform prize_btn = PrizeContent.transform.FindChild("PrizeItem");
		
		if (prize_btn != null) {
			prize_btn.gameObject.SetActiveRecursively(false);
		}		
		
		Vector3 pos;
		pos = ResultBG.transform.localPosition;
		pos.y = 0.0f;
		ResultBG.transform.localPosition = pos;
		Vector3 size;
		size = ResultBG.transform.localScale;
		size.y = 370.0f;
		ResultBG.transform.localScale = size;		
		
		prizeTitle.enabled = true;
		
		TweenScale tween = prizeTitle.GetComponent<TweenScale>();
		tween.Reset();
		tween.Play(true);
	}
	
	
	
	/// <summary>
	/// The first stage of a win. The background is placed at y 16 with a height scale of 440 and
	/// its position tween restarts. Both titles stay off until ResultBGShown turns WinTitle on. The
	/// E14 sound is kept in _resultEffect for OnFightOver. The player card shows the pre-fight
	/// level and experience, while the EXP label, item table and three award slots stay hidden
	/// until ResultIconShown.
	/// </summary>
	void showWinResult()
	{
		WinContent.SetActiveRecursively(true);
		
		Transform btn_ok = WinContent.transform.FindChild("btn_OK");
		if (btn_ok != null) {
			btn_ok.gameObject.active = false;
		}
		
		Vector3 pos;
		pos = ResultBG.transform.localPosition;
		pos.y = 16;
		ResultBG.transform.localPosition = pos;
		Vector3 size;
		size = ResultBG.transform.localScale;
		size.y = 440.0f;
		ResultBG.transform.localScale = size;
		
		TweenPosition tween = ResultBG.GetComponent<TweenPosition>();
		tween.Reset();
		tween.Play(true);
		
		WinTitle.enabled = false;
		LoseTitle.enabled = false;	
		
		_resultEffect = AudioManager.Instance.PlayEffect("E14", false);
			
		GameObject master = Assets.Core.Module<CharacterManager>.Instance.Master;
		WinContent.SetActiveRecursively(false);
		Player player = master.GetComponent<Player>();
		
		int icon = player.RoleBaseInfo.iconID;
		Transform tran_child = playerInfo.transform.FindChild("HeadIcon");
		if (tran_child != null) {
			tran_child.gameObject.GetComponent<UISprite>().spriteName = Assets.GameLogic.GameModules.CharacterModule.CharacterManager.GetCharacterIcon(icon);
		}
		tran_child = playerInfo.transform.FindChild("lb_Name");
		if (tran_child != null) {
			tran_child.gameObject.GetComponent<UILabel>().text = player.Name;
		}
		uint preLevel = Assets.Core.Module< BattleModule >.Instance.preFightLevel;
		tran_child = playerInfo.transform.FindChild("lb_Level");
		if (tran_child != null) {
			tran_child.gameObject.GetComponent<UILabel>().text = "LV."+ preLevel.ToString();
		}

		uint MaxExp = Assets.Core.Module<CharacterManager>.Instance.GetUpgradeExp((short)preLevel);
		uint preExp = Assets.Core.Module< BattleModule >.Instance.preFightExp;

		// Pre-fight experience over the requirement of the pre-fight level. For example, 300 of
		// 1200 starts the bar at 0.25.
		expSlider.sliderValue = (float)preExp / (float)MaxExp;
		tran_child = playerInfo.transform.FindChild("lb_EXP");
		if (tran_child != null) {
			tran_child.gameObject.GetComponent<UILabel>().text = string.Empty;
		}
		
		ItemTable.gameObject.SetActiveRecursively(false);
		// The loop assumes awardIcons and awardLabels each hold at least 3 entries.
		for(int i =0; i<3; ++i)
		{
            awardIcons[i].enabled = false;
            awardLabels[i].enabled = false;
		}
	}

	void showSnatchingResult()
	{
		byte result = 1;
		byte pieceType = 1;
		int pieceCnt = 0;

		string text = string.Empty;

		if (result == 1)
		{
			WinTitle.enabled = true;
			LoseTitle.enabled = false;
			
			text += Localization.GetString("fight_win") + "\n";
			if (pieceCnt == 0)
			{
				text += Localization.GetString("fight_rob_nopiece");
				SnatchingPrizeSprite.enabled = false;
				SnatchingPrizeCnt.enabled = false;
			}
			else
			{
				text += string.Format(Localization.GetString("fight_rob_piece"), Assets.Core.Module< InlayManager>.Instance.GetDiamondName(pieceType+1), " [dac073]x" + pieceCnt);
				SnatchingPrizeCnt.text = " [dac073]x" + pieceCnt;
				SnatchingPrizeSprite.spriteName = Assets.Core.Module< InlayManager>.Instance.GetPieceIcon((DiamondType)pieceType, true);
				SnatchingPrizeSprite.enabled = true;
				SnatchingPrizeCnt.enabled = true;
			}
		}
		else
		{
			WinTitle.enabled = false;
			LoseTitle.enabled = true;
			
			text += Localization.GetString("fight_lose") + "\n";
			text += Localization.GetString("fight_rob_lose");
			SnatchingPrizeSprite.enabled = false;
			SnatchingPrizeCnt.enabled = false;
		}
		SnatchingResultLabel.text = text;
	}
	
	/// <summary>
	/// Switches to the result phase. The message box and chat UI are hidden, and _showResult stops
	/// Update's countdowns and taps. FightUI is shown again when the character view is open. Every
	/// panel starts hidden so only one branch of ShowResult activates its own. expSlider starts at
	/// 0, and the skip countdown is disarmed with -1.
	/// </summary>
	void initResultUI()
	{
		UIMsgCenter.Instance.MessageBox.Show(false);
		MainUI.Instance.ShowUIBlock("ChatUI", false);
		_showResult = true ;
		
		
		if(CharactorView.Instance != null )
		{
			if(CharactorView.Instance.Opened() == true)
			{
				MainUI.Instance.ShowUIBlock("FightUI", true);
			}
		}
		
		rank_advance.SetActiveRecursively(false);
		BattleInfo.SetActiveRecursively(false);
        bossInfo.SetActiveRecursively(false);
        BattleResult.SetActiveRecursively(true);
        BattleEnd.SetActiveRecursively(false);
        
		WinContent.SetActiveRecursively(false);
		LoseContent.SetActiveRecursively(false);
		PrizeContent.SetActiveRecursively(false);
		
		expSlider.sliderValue = 0;
		_quickEndTime = -1;
	}
	
	/// <summary>
	/// Win requires a non-null result with m_bResult equal to 1; a null result or any other value
	/// takes the loss branch.
	/// </summary>
	public void ShowResult()
	{
		prizeTitle.enabled = false;
		
		initResultUI();

		CMD_FIGHT_FINSC result = Assets.Core.Module< BattleModule >.Instance.ResultManager.Result;
        if (result != null && result.m_bResult == 1)
        {
			showWinResult();
        }
        else
        {
            WinTitle.enabled = false;
            LoseTitle.enabled = true;
			
            Transform tran_exp = playerInfo.transform.FindChild("lb_EXP");
            if (tran_exp != null)
            {
                tran_exp.gameObject.GetComponent< UILabel >().text = string.Empty;
            }

            bool isArenaPk = false;
            if (ArenaUI.Instance != null)
                isArenaPk = ArenaUI.Instance.IsArenaPK;
			// An arena loss only resizes and slides the background, with no lose panel here;
			// ResultBGShown then fills the icons and clears IsArenaPK.
			if(ArenaUI.Instance != null && isArenaPk)
			{
			    Vector3 size = ResultBG.transform.localScale;
			    size.y = 440.0f;
			    ResultBG.transform.localScale = size;
				TweenPosition tween = ResultBG.GetComponent<TweenPosition>();
				tween.Reset();
				tween.Play(true);
			}
			else
			{
					// An ordinary loss shows the lose panel with the background at y 16 and a
					// height scale of 550, a help list, and the OK and warp-to-city buttons.
					LoseContent.SetActiveRecursively(true);
					
					Vector3 pos = ResultBG.transform.localPosition;
					pos.y = 16;
					ResultBG.transform.localPosition = pos;
					Vector3 size = ResultBG.transform.localScale;
					size.y = 550.0f;
					ResultBG.transform.localScale = size;
			        // Three entries are preallocated and passed by ref; getLoseHelpInfo fills them
			        // and reports in count how many are used, and only that many reach the prompt
			        // list.
			        LostInfo[] lostInfo = new LostInfo[3];
					for( int i = 0; i < 3; ++ i )
						lostInfo[i] = new LostInfo();
			        int count = 0;
			        Assets.Core.Module< BattleModule >.Instance.ResultManager.getLoseHelpInfo(ref lostInfo, ref count);
					_promptList.refreshList(lostInfo, count);
					
					Transform btn_ok = LoseContent.transform.FindChild("btn_OK");
					if (btn_ok != null )
						btn_ok.gameObject.SetActiveRecursively(true);
					
					btn_ok = LoseContent.transform.FindChild("btn_warpcity");
					if (btn_ok != null )
						btn_ok.gameObject.SetActiveRecursively(true);
			}

			// The loss sound plays on both loss paths and is kept for OnFightOver to stop.
			_resultEffect = AudioManager.Instance.PlayEffect("E15", false);
		}
	}
	
	private void 	showLostPrompt()
	{
		for(int i = 0; i < LoseContent.transform.GetChildCount(); i++)
		{
			Transform child = LoseContent.transform.GetChild(i);
			child.gameObject.SetActiveRecursively(false);
		
		}
		
		Transform text = LoseContent.transform.FindChild("text");
		if (text != null) {
			text.gameObject.SetActiveRecursively(true);
		}
		
		lostInfo result = Assets.Core.Module< BattleModule >.Instance.ResultManager.getLoseHelpInfo();  
		if (result == lostInfo._equipShop) {
			Transform btn_shop = LoseContent.transform.FindChild("btn_shop");
			if (btn_shop != null) {
				btn_shop.gameObject.SetActiveRecursively(true);
			}
			 
			text = LoseContent.transform.FindChild("text");
			if (text != null) {
				UILabel label = text.gameObject.GetComponent<UILabel >();
				label.text = Localization.GetString("fight_prompt_bag");
			}
			
		}
		else if ( result == lostInfo._equipForge) {
			Transform btn_forge = LoseContent.transform.FindChild("btn_equip");
			if (btn_forge != null) {
				btn_forge.gameObject.SetActiveRecursively(true);
			}
			 
			text = LoseContent.transform.FindChild("text");
			if (text != null) {
				UILabel label = text.gameObject.GetComponent<UILabel >();
				label.text = Localization.GetString("fight_prompt_forge");
			}
			
		}
		else if (result == lostInfo._shopForge) {
			Transform btn_shop = LoseContent.transform.FindChild("btn_shop");
			if (btn_shop != null) {
				btn_shop.gameObject.SetActiveRecursively(true);
			}
			 
			text = LoseContent.transform.FindChild("text");
			if (text != null) {
				UILabel label = text.gameObject.GetComponent<UILabel >();
				label.text = Localization.GetString("fight_prompt_bag");
			}
			
			Transform btn_forge = LoseContent.transform.FindChild("btn_equip");
			if (btn_forge != null) {
				btn_forge.gameObject.SetActiveRecursively(true);
			}
			 
			text = LoseContent.transform.FindChild("text");
			if (text != null) {
				UILabel label = text.gameObject.GetComponent<UILabel >();
				label.text = Localization.GetString("fight_prompt_forge");
			}

			
		}
		else if(result == lostInfo._25to45 || result == lostInfo._up45)
		{
			
			text = LoseContent.transform.FindChild("text");
			if (text != null) {
				UILabel label = text.gameObject.GetComponent<UILabel >();
				label.text = Localization.GetString("fight_prompt");
			}
			
			//btn_training
			Transform btn_training = LoseContent.transform.FindChild("btn_training");
			if (btn_training != null) {
				btn_training.gameObject.SetActiveRecursively(true);
			}
			
			//btn_forge
			Transform btn_forge = LoseContent.transform.FindChild("btn_equip");
			if (btn_forge != null) {
				btn_forge.gameObject.SetActiveRecursively(true);
			}
			
			//btn_tattoo
			Transform btn_tattoo = LoseContent.transform.FindChild("btn_tattoo");
			if (btn_tattoo != null) {
				btn_tattoo.gameObject.SetActiveRecursively(true);
			}
			
			//btn_tactic
			Transform btn_tactic = LoseContent.transform.FindChild("btn_tactic");
			if (btn_tactic != null) {
				btn_tactic.gameObject.SetActiveRecursively(true);
			}

		}
	}
	
	/// <summary>
	/// Unlike showWinResult, this reads the level and experience after the battle. A level above
	/// preFightLevel sets doubleSlider, so Update shows a full bar before the new fraction. For
	/// example, 450 of 1500 sets _expProg to 0.3.
	/// </summary>
	void showEXP(CMD_FIGHT_FINSC result)
	{
        GameObject master = Assets.Core.Module<CharacterManager>.Instance.Master;
		
        Player player = master.GetComponent<Player>();
        int icon = player.RoleBaseInfo.iconID;
        uint level = player.GetAttribute(CONSTANT.LIFEATT_LEVEL);
			
        if (level > Assets.Core.Module<BattleModule>.Instance.preFightLevel)
        {
            doubleSlider = true;
        }

        Transform tran_child = playerInfo.transform.FindChild("HeadIcon");
        if (tran_child != null)
        {
            tran_child.gameObject.GetComponent<UISprite>().spriteName = Assets.GameLogic.GameModules.CharacterModule.CharacterManager.GetCharacterIcon(icon);
        }
        tran_child = playerInfo.transform.FindChild("lb_Name");
        if (tran_child != null)
        {
            tran_child.gameObject.GetComponent<UILabel>().text = player.Name;
        }
        tran_child = playerInfo.transform.FindChild("lb_Level");
        if (tran_child != null)
        {
            tran_child.gameObject.GetComponent<UILabel>().text = "LV." + level.ToString();
        }


        uint MaxExp = Assets.Core.Module<CharacterManager>.Instance.GetUpgradeExp((short)level);
        uint preExp = player.GetAttribute(CONSTANT.LIFEATT_EXP);
        _expProg = ((float)preExp) / MaxExp;

        if (result.m_dwAwardExp > 0)
        {
            string sExp = "+" + result.m_dwAwardExp;
            tran_child = playerInfo.transform.FindChild("lb_EXP");
            int expandX = 0;
            if (tran_child != null)
            {
                UILabel label = tran_child.gameObject.GetComponent<UILabel>();
                label.text = sExp;
                // The buff label is placed right of the "+N" text at the label's x plus 27 per
                // character. For example, x 100 with "+250" (4 characters) gives 208; without an
                // EXP label it sits at 0.
                expandX = ((int)label.transform.localPosition.x) + 27 * sExp.Length;
            }

            if (master != null)
            {
                player = master.GetComponent<Player>();

                // The gang id selects the kill buff text; a null result hides the army-group
                // label.
                int armyType = (int)player.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
                string buffString = Assets.Core.Module<ArmyGroupManager>.Instance.GetKillBuff(armyType);
                if (buffString != null)
                {
                    armyGroupAward.enabled = true;
                    armyGroupAward.text = "(" + buffString + ")";
                    Vector3 localPos = armyGroupAward.transform.localPosition;
                    localPos.x = expandX;
                    armyGroupAward.transform.localPosition = localPos;
                }
                else
                {
                    armyGroupAward.enabled = false;
                }
            }
        }
        else
            armyGroupAward.enabled = false;
	}
	
	/// <summary>
	/// The win panel's second stage. An optional camera animation plays, the panel and its OK
	/// button appear, and showEXP runs. Money and merit then fill award slots from index 0 in that
	/// order, hiding the rest. Money only gives slot 0 money with slots 1 and 2 hidden; both give
	/// money at 0, merit at 1 and slot 2 hidden.
	/// </summary>
	void ResultIconShown()
	{
		CMD_FIGHT_FINSC result = Assets.Core.Module< BattleModule >.Instance.ResultManager.Result;
		
		Animation anim = Camera.main.GetComponent<Animation>();
		if(anim)
		{
			anim.Play("jingtou3");
		}
		
		WinContent.SetActiveRecursively(true);
		Transform btn_ok = WinContent.transform.FindChild("btn_OK");
		if (btn_ok != null) {
			btn_ok.gameObject.active = true;
		}
		int awardOffset = 0;
		
		showEXP(result);		
		
		if(result.m_dwAwardMoney > 0)
		{
			awardIcons[awardOffset].enabled = true;
            awardLabels[awardOffset].enabled = true;
			awardIcons[awardOffset].spriteName = "icn_money";
			awardLabels[awardOffset++].text = result.m_dwAwardMoney.ToString();
		}
		if(result.m_dwAwardMerit>0)
		{
			awardIcons[awardOffset].enabled = true;
			awardLabels[awardOffset].enabled = true;
			awardIcons[awardOffset].spriteName = "risk";
			awardLabels[awardOffset++].text = result.m_dwAwardMerit.ToString();
		}
		
		for(int i = awardOffset; i < 3; i++)
		{
			awardIcons[i].enabled = false;
			awardLabels[i].enabled = false;
		}

		// The item table is sized to the award count. Each cell gets a pack object whose base id
		// is narrowed to short and count to byte.
		if(result.m_dwAwardItem_arraylen < 1)
		{
			ItemTable.gameObject.SetActiveRecursively(false);
		}
		else
		{
			ItemTable.gameObject.SetActiveRecursively(true);
			ItemTable.SetCellCount(result.m_dwAwardItem_arraylen);
			for(int i = 0; i < result.m_dwAwardItem_arraylen; i++)
			{
				SimpleItemCell cell = ItemTable.GetCell(i) as SimpleItemCell;
				PackObject obj = Assets.Core.Module<PackObjManager>.Instance.CreatePackObj((short)(result.m_dwAwardItem[i].m_wBaseID), (byte)result.m_dwAwardItem[i].m_bCount);
				cell.Reset(obj);
			}
		}
		
	}
	
	/// <summary>
	/// On a win, this shows WinTitle and restarts its colour and scale tweens together. On an arena
	/// loss it fills the icons straight away and clears IsArenaPK, so a later ShowResult treats a
	/// loss as ordinary. Other losses do nothing here.
	/// </summary>
	void ResultBGShown()
	{
		CMD_FIGHT_FINSC result = Assets.Core.Module<BattleModule>.Instance.ResultManager.Result;
        if (result.m_bResult == 1)
        {
            WinTitle.enabled = true;

            TweenColor colorTween = WinTitle.GetComponent<TweenColor>();
            TweenScale scaleTween = WinTitle.GetComponent<TweenScale>();

            colorTween.Reset();
            scaleTween.Reset();

            colorTween.Play(true);
            scaleTween.Play(true);
        }
		else if (ArenaUI.Instance != null && ArenaUI.Instance.IsArenaPK == true)
		{
			ResultIconShown();
			ArenaUI.Instance.IsArenaPK = false;
		}
	}
	
	/// <summary>
	/// Reports the open state of the UIBlock on the same GameObject.
	/// </summary>
	public bool Opened()
    {
        UIBlock block = GetComponent<UIBlock>();
        return block.Opened;
    }
	
	/// <summary>
	/// Each of these button handlers queues a _showUI notification naming a screen, then leaves the
	/// battle through OnFightOver. The notification is added before the battle module is disposed
	/// and the state popped.
	/// </summary>
	public void onForge()
	{
		Debug.Log("pressed Forge Button");
		NotifyInfo notifyInfo = new NotifyInfo();
		notifyInfo.notifyString = "EquipForge";
		notifyInfo.type = NotifyType._showUI;
		Assets.Core.Module< MessageModule >.Instance.MessageMgr.addNotifyString(notifyInfo);
		
		OnFightOver();
	}
	public void onFormation()
	{
		Debug.Log("pressed Formation Button");
		NotifyInfo notifyInfo = new NotifyInfo();
		notifyInfo.notifyString = "FormationUI";
		notifyInfo.type = NotifyType._showUI;
		Assets.Core.Module< MessageModule >.Instance.MessageMgr.addNotifyString(notifyInfo);
		
		OnFightOver();
	}
	public void onTattoo()
	{
		Debug.Log("pressed Tattoo Button");
		NotifyInfo notifyInfo = new NotifyInfo();
		notifyInfo.notifyString = "SoulCatch";
		notifyInfo.type = NotifyType._showUI;
		Assets.Core.Module< MessageModule >.Instance.MessageMgr.addNotifyString(notifyInfo);
		
		OnFightOver();
	}
	public void onTactics()
	{
		Debug.Log("pressed Tactics Button");
		NotifyInfo notifyInfo = new NotifyInfo();
		notifyInfo.notifyString = "Tactics";
		notifyInfo.type = NotifyType._showUI;
		Assets.Core.Module< MessageModule >.Instance.MessageMgr.addNotifyString(notifyInfo);
		
		OnFightOver();
	}
	public void onShop()
	{
		Debug.Log("pressed Shop Button");
		NotifyInfo notifyInfo = new NotifyInfo();
		// Among these handlers, only onShop sets MessageMgr.Instant before queuing its screen.
		Assets.Core.Module< MessageModule >.Instance.MessageMgr.Instant = true;
		notifyInfo.notifyString = "ItemBagUI";
		notifyInfo.type = NotifyType._showUI;
		Assets.Core.Module< MessageModule >.Instance.MessageMgr.addNotifyString(notifyInfo);
		
		OnFightOver();
	}
	public void onTraining()
	{
		Debug.Log("pressed training Button");
		NotifyInfo notifyInfo = new NotifyInfo();
		notifyInfo.notifyString = "PracticeUI";
		notifyInfo.type = NotifyType._showUI;
		Assets.Core.Module< MessageModule >.Instance.MessageMgr.addNotifyString(notifyInfo);
		
		OnFightOver();
	}
	public void onRank()
	{
		Debug.Log("pressed training Button");
		NotifyInfo notifyInfo = new NotifyInfo();
		notifyInfo.notifyString = "RankUI";
		notifyInfo.type = NotifyType._showUI;
		Assets.Core.Module< MessageModule >.Instance.MessageMgr.addNotifyString(notifyInfo);
		
		OnFightOver();
	}
	public void onEmbed()
	{
		Debug.Log("pressed embed Button");
		NotifyInfo notifyInfo = new NotifyInfo();
		notifyInfo.notifyString = "InlayUI";
		notifyInfo.type = NotifyType._showUI;
		Assets.Core.Module< MessageModule >.Instance.MessageMgr.addNotifyString(notifyInfo);
		
		OnFightOver();
	}
	public void onBossAdvice()
	{
		Debug.Log("pressed boss advice Button");
		NotifyInfo notifyInfo = new NotifyInfo();
		notifyInfo.notifyString = "RecommendBossUI";
		notifyInfo.type = NotifyType._showUI;
		Assets.Core.Module< MessageModule >.Instance.MessageMgr.addNotifyString(notifyInfo);
		
		OnFightOver();
	}
	
	/// <summary>
	/// Shows the rank buff's name in yellow followed by its description; nothing happens when no
	/// buff row was found.
	/// </summary>
	public void onShowTips()
	{
		if (arbData != null) {
			string tips_str;
			tips_str = "[ffff00]" + arbData.buffName + ":" + arbData.description + "\n";
			UITextTip.Instance.ShowText(tips_str, null, null, null, null);
		}
	}
	
	/// <summary>
	/// The only exit from the prize panel; the prize path ends the fight here instead of in
	/// onWinClose.
	/// </summary>
	public void OnClosePrize() {
		OnFightOver();
	}
	
	/// <summary>
	/// Shows the prize item's description in yellow. The id is narrowed to short for the lookup,
	/// and an unknown item shows nothing.
	/// </summary>
	public void onTipShow()
	{
		CMD_FIGHT_FINSC result = Assets.Core.Module< BattleModule >.Instance.ResultManager.Result;
		if (result.m_prizeItem > 0){
			ItemData itemData = Assets.Core.Module< PackObjManager>.Instance.GetItemData((short)result.m_prizeItem);
			
			if (itemData != null)
			{
				string strDesc = "[ffff00]" + itemData.description;
				UITextTip.Instance.ShowText(strDesc, null, null, null, null);
			}
		}
	}
	
	/// <summary>
	/// Reveals the PrizeItem button and writes the item's name. It also spawns the prize effect as
	/// a sibling at the button's local position, with identity rotation and unit scale. The effect
	/// is only spawned when the Label child exists, and each call adds another one.
	/// </summary>
	public void onShowPrize()
	{
		Transform item_btn = PrizeContent.transform.FindChild("PrizeItem");
		CMD_FIGHT_FINSC result = Assets.Core.Module< BattleModule >.Instance.ResultManager.Result;
		if (item_btn != null && result.m_prizeItem > 0){
			item_btn.gameObject.SetActiveRecursively(true);
			
			ItemData itemData = Assets.Core.Module< PackObjManager>.Instance.GetItemData((short)result.m_prizeItem);
			
			if (itemData != null)
			{
				Transform allName = item_btn.FindChild("Label");
				if (allName != null) {
                    UILabel label = allName.gameObject.GetComponent<UILabel>();
                    label.text = itemData.name;

                    GameObject effect = (GameObject)Instantiate(prizeEffectPrefab);
                    effect.transform.parent = item_btn.transform.parent;
                    effect.transform.localPosition = item_btn.transform.localPosition;
                    effect.transform.localRotation = Quaternion.identity;
                    effect.transform.localScale = Vector3.one;
				}
			}
		}
	}
}
