/*
 * Drives the recharge activity panel. On opening it sets the reward button from the player's
 * first-charge attribute, subscribes RefreshList to the activity manager and requests data, then
 * shows the gift's buddy in Cell using RechargeGiftManager's cached info. Closing unsubscribes, so
 * list updates only reach an open panel. The list itself is filled whenever the manager raises its
 * handler. OnReward claims the first-charge gift and Close hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using CProto;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.RechargeGiftModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.RechargeActivityModule;

public class RechargeActivityUIView : MonoBehaviour 
{
	public RechargeActivityList List;
	public UIDisableButton DisBtn;
	
	private CMD_BENEFIT_FIRST_CHARGE_ITEMINFOSC _info;
	
	public SimpleBuddyCell Cell;
	
	public static RechargeActivityUIView Instance;
	// Use this for initialization
	void Awake () {
		Instance = this;
	}

	public void OnUIToggle( UIBlock ui )
	{
		if( ui.Opened )
		{
			SetButton();
			// Subscribed before the request so the reply can reach RefreshList.
			Module<RechargeActivityManager>.Instance.refreshChargeListHandler += this.RefreshList;
			Module<RechargeActivityManager>.Instance.RequestInfo();
			
			SetCell();
		}
		else
		{
			Module<RechargeActivityManager>.Instance.refreshChargeListHandler -= this.RefreshList;
		}
		
	}
	
	void RefreshList(List<ChargeActivityInfo> Items)
	{
		List.InitialList(Items);
	}
	
	void OnReward()
	{
		Module<RechargeGiftManager>.Instance.GetFirstChargeGift();
	}
	
	public void SetButton()
	{
		uint nGift = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_FIRST_CHARGE);
		// A zero attribute disables the button and any other value enables it. The current state
		// is checked first so EnableButton runs only on an actual change.
		if(nGift == 0 && DisBtn.Enabled)
		{
			DisBtn.EnableButton(false);
		}
		else if(nGift != 0 && !DisBtn.Enabled)
		{
			DisBtn.EnableButton(true);
		}
	}
	
	private void SetCell()
	{
		_info = Module<RechargeGiftManager>.Instance.UIInfo;
		
		// The buddy base id is narrowed to short for the character data lookup.
		int id = (int)_info.m_dwBuddyBaseID;
		RoleBaseParam role = Module<CharacterManager>.Instance.GetPlayerData((short)id);
		
		Cell.Reset(role);
	}
	
	public void Close()
	{
		MainUI.Instance.ShowUIBlock("RechargeActivityUI", false);
	}
}
