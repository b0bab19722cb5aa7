/*
 * Shows one day row of the login reward list. It hides every reward slot, then collects the reward
 * kinds in a BenefitData that are nonzero, in a fixed order. It turns on that many slots from the
 * first one and fills each with an icon and an amount. Last it sets the day number and the button
 * from an isToDay code the caller passes: 0 for today, 1 for a later day, 2 for an earlier day.
 * For today the button also depends on BenefitModule's LogIned flag, and SendGetRequest asks
 * BenefitModule to claim the reward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;
using Assets.Core;
using Assets.GameLogic.GameModules.BenefitModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core.Helper;
public class LogInRewardItem : MonoBehaviour
{
	/// <summary>
	/// Kind names found nonzero in the current data, in the order coin, gold, sp, item1 to item4;
	/// cleared on every reset.
	/// </summary>
	private List<string> _list = new List<string>();
	/// <summary>
	/// Reward slots, filled from index 0 in the order of _list; there are seven kinds, so at most
	/// seven slots are used.
	/// </summary>
	public GameObject[] Objts = new GameObject[7];
	public UILabel daysLabel;
	public UILabel BtnLabel;
	public UIDisableButton Button;
	
	/// <summary>
	/// Hides every assigned slot so slots shown for an earlier reset don't stay visible; null
	/// entries are skipped.
	/// </summary>
	public void InitialItem()
	{
		foreach(GameObject objt in Objts)
		{
			if(objt!=null)
			{
				objt.SetActiveRecursively(false);
			}
		}
	}
	public void ResetItem(BenefitData data,int days,int isToDay)
	{

		InitialItem();
		_list.Clear();
		// num counts nonzero kinds; for coin 100, gold 0 and item1 5, num is 2, _list is
		// {"coin","item1"} and slots 0 and 1 are shown.
		int num=0;
		if(data.coin!=0)
		{
			num++;
			_list.Add("coin");
		}
		if(data.gold!=0)
		{
			num++;
			_list.Add("gold");
		}
		if(data.sp !=0)
		{
			num++;
			_list.Add("sp");
		}
		if(data.item1!=0)
		{
			num++;
			_list.Add("item1");
		}
		if(data.item2!=0)
		{
			num++;
			_list.Add("item2");
		}
		if(data.item3!=0)
		{
			num++;
			_list.Add("item3");
		}
		if(data.item4!=0)
		{
			num++;
			_list.Add("item4");
		}
		for(int i=0;i<num;i++)
		{
			Objts[i].SetActiveRecursively(true);
		}
		int index=0;
		foreach(string temp in _list)
		{
			if(temp!=null)
			{
				SetObject(temp,Objts[index],data);
				index++;
			}
		}
		daysLabel.text=days.ToString();
		// Today's row: the button is enabled only while BenefitModule reports not yet logged in;
		// otherwise it shows the claimed text.
		if(isToDay==0)
		{
			if(BenefitModule.Instance.LogIned)
			{
				Button.EnableButton(false);	
				BtnLabel.text=Localization.GetString("signin_stateed");
			}
			else
			{
				Button.EnableButton(true);
				BtnLabel.text=Localization.GetString("signin_stateok");

			}
			
		}
		else
		{
			// Code 1 shows the upcoming text; any other nonzero code shows the claimed text; both
			// keep the button disabled.
			if(isToDay==1)
			{
				BtnLabel.text=Localization.GetString("signin_statewill");	
			}
			else
			{
				BtnLabel.text=Localization.GetString("signin_stateed");	
			}
			Button.EnableButton(false);
		}
	}
	public void SendGetRequest()
	{
		BenefitModule.Instance.BenefitGet();
	}
	/// <summary>
	/// Sets the sprite and label of the first UISprite and UILabel found under the slot; an item id
	/// that has no ItemData leaves the slot active but unchanged.
	/// </summary>
	private void SetObject(string name,GameObject objt,BenefitData data)
	{
		Player master=CharacterManager.Instance.MasterPlayer();
		// The master player's level is read again on every call and used only for the coin amount.
		int  level=(int)master.GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
		switch(name)
		{
			case "coin":
				objt.GetComponentInChildren<UISprite>().spriteName="icn_money";
				// The shown coin amount scales with the player's level plus a flat
				// 20000; for coin 100 and level 3 the label shows 100*3+20000 = 20300,
				// shortened.
				objt.GetComponentInChildren<UILabel>().text=WelnoRio.ShortenNumberString((uint)(data.coin*level+20000));
				break;
			case "gold":
				objt.GetComponentInChildren<UISprite>().spriteName="diamond";
				// Gold and sp amounts are shown as plain numbers, unlike the shortened coin
				// amount.
				objt.GetComponentInChildren<UILabel>().text=data.gold.ToString();
			break;
			case "sp":
				objt.GetComponentInChildren<UISprite>().spriteName="sp";
				objt.GetComponentInChildren<UILabel>().text=data.sp.ToString();
				break;
			case "item1":
				ItemData itemData=PackObjManager.Instance.GetItemData((short)(data.item1));
				if(itemData != null)
				{
					objt.GetComponentInChildren<UISprite>().spriteName=PackObjManager.GetItemIcon(itemData.iconID);
					objt.GetComponentInChildren<UILabel>().text=data.item1Count.ToString();	
				}	
			break;
			case "item2":
				ItemData itemData2=PackObjManager.Instance.GetItemData((short)(data.item2));
				if(itemData2 != null)
				{
					 objt.GetComponentInChildren<UISprite>().spriteName=PackObjManager.GetItemIcon(itemData2.iconID);
				objt.GetComponentInChildren<UILabel>().text=data.item2Count.ToString();}
				break;
			case "item3":
				ItemData itemData3=PackObjManager.Instance.GetItemData((short)(data.item3));
				if(itemData3 != null)
				{
					objt.GetComponentInChildren<UISprite>().spriteName=PackObjManager.GetItemIcon(itemData3.iconID);
					objt.GetComponentInChildren<UILabel>().text=data.item3Count.ToString();
				}
				break;
			case "item4":
				ItemData itemData4=PackObjManager.Instance.GetItemData((short)(data.item4));
				if(itemData4 != null)
				{
					objt.GetComponentInChildren<UISprite>().spriteName=PackObjManager.GetItemIcon(itemData4.iconID);
					objt.GetComponentInChildren<UILabel>().text= data.item4Count.ToString();
				}
			break;
			default:
			break;
		}
	}
}
