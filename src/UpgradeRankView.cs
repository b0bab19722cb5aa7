/*
 * Shows the three-step rank promotion flow (exam, test, upgrade) as step buttons. On opening it
 * reads the current step from ArmyRankMod, refreshes the buttons and subscribes to rank state
 * changes so server updates re-render them; closing unsubscribes. Exam opens RankTestUI with its
 * return flag set. Test closes this panel and queues a drama whose end sends message 17054.
 * Upgrade sends message 17051 and closes the panel. A teaching prompt is placed on the current
 * step's button.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Network;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.BattleModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.ActivityModule;
using Assets.GameLogic.GameModules.ArmyRankModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.OperaModule;
using Assets.GameLogic.GameModules.MessageModule;
using CProto;
using Assets.GameLogic.GameModules.ChatModule;
using PromptType = Assets.GameLogic.GameModules.TeachingModule.PromptType;

public class UpgradeRankView : MonoBehaviour {

	public RankStepButton btn_exam;
	public RankStepButton btn_test;
	public RankStepButton btn_upgrade;
	
	/// <summary>
	/// Filled in Start in exam, test, upgrade order, so array index equals step index 0 to 2 in
	/// RefreshView.
	/// </summary>
	RankStepButton[] _btns = new RankStepButton[3];
	
	void Start () 
	{
		_btns[0] = btn_exam;
		_btns[1] = btn_test;
		_btns[2] = btn_upgrade;
	}
	
	void Update () {
	}
	
	void OnUIToggle( UIBlock ui )
	{
		if( ui.Opened )
		{
			short step = Module<ArmyRankMod>.Instance.GetRankStepInfo();
			RefreshView( step );
			
			Module<ArmyRankMod>.Instance._armyRankStateChange += ArmyRankStateChange;
		}
		else
		{
			Module<ArmyRankMod>.Instance._armyRankStateChange -= ArmyRankStateChange;
		}
	}
	
	void ArmyRankStateChange( CProto.CMD_ARMYRANK_INFOSC rankInfo )
	{
		RefreshView(rankInfo.step);
	}
	
	void OnUpgradeClick()
	{
		Debug.Log("OnUpgradeClick Begin");
		// Clears the current-step mark before sending the upgrade request.
		btn_upgrade.SetCurrentStep(false);
		CMD_ARMYRANK_UPGRADECS pkg = new CMD_ARMYRANK_UPGRADECS();
		pkg.Cmd = 17051;
		pkg.reserved = (byte)1;							// dummy
		GameOnlineManager.MainConnection.SendMsg( pkg );
		
		TeachingManager teachingManager = Module<TeachingManager>.Instance;
		if(teachingManager.Prompt == PromptType._rank)
		{
			teachingManager.UpdatePrompt();
		}
		
		MainUI.Instance.ToggleUIBlock("UpgradeRankUI");
		Debug.Log("OnUpgradeClick End");
	}
	
	void OnDramaEnd()
	{
		// The handler unsubscribes itself, so only this drama's end sends the test message.
		Module<OperaModule>.Instance.operaMgr.postHandle -= this.OnDramaEnd;

		CMD_ARMYRANK_TESTCS pkg = new CMD_ARMYRANK_TESTCS();
		pkg.Cmd = 17054;
		pkg.dummy = (byte)1;
		GameOnlineManager.MainConnection.SendMsg( pkg ); // dummy
	}
	
	void OnTestClick()
	{
		btn_test.SetCurrentStep(false);
		
		MainUI.Instance.ToggleUIBlock("UpgradeRankUI");
		// play opera;
		Module<OperaModule>.Instance.operaMgr.postHandle += OnDramaEnd;
	
		NotifyInfo e = new NotifyInfo();
		e.notifyString = "350";
		e.type = NotifyType._drama;
		Module<MessageModule>.Instance.MessageMgr.addNotifyString(e);		
	}
	
	void OnOpenExam()
	{
		// Makes closing the exam panel return to this step panel.
		RankTestView.bOpenFromStepUI = true;
		MainUI.Instance.ToggleUIBlock("RankTestUI");
	}
	
	/// <summary>
	/// step is the number of passed steps. For step 1, button 0 is passed, button 1 is current and
	/// button 2 is neither. Any step of 3 or more marks all three passed with none current.
	/// </summary>
	void RefreshView(short step)
	{		
		for( int i = 0; i < 3; i ++ )
		{
			if( i < step )
			{
				_btns[i].SetPassed(true);
				_btns[i].SetCurrentStep(false);
			}
			else if( i == step )
			{
				_btns[i].SetPassed(false);
				_btns[i].SetCurrentStep(true);
				
				TeachingManager teachingManager = Module<TeachingManager>.Instance;
				if(teachingManager.Prompt == PromptType._rank)
				{
					showMode mode = showMode._right;
					// The last button's prompt opens to the left and the others to the right.
					if(i == 2)
					{
						mode = showMode._left;
					}
					teachingManager.showHorizonPrompt(_btns[i].gameObject, 180, mode);
					
					if(i == 0)
					{
						teachingManager.setHorizonText(Localization.GetString("teach_rank_examine"));
					}
					else if(i == 1)
					{
						teachingManager.setHorizonText(Localization.GetString("teach_rank_practice"));
					}
					else if(i == 2)
					{
						teachingManager.setHorizonText(Localization.GetString("teach_rank_promotion"));
					}					
				}
			}
			else
			{
				_btns[i].SetPassed(false);
				_btns[i].SetCurrentStep(false);
			}
		}
	}
}
