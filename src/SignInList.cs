/*
 * Lays out sign-in entries in two columns. It counts non-null rewards and resizes the children to
 * that count. Then it fills each child in order with a reward. During the salary or welfare
 * teaching steps it points the guide at the matching entry or at the close button.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.BenefitModule;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.Core;

public class SignInList : MonoBehaviour{
	public GameObject SignInItem;
	public GameObject UIClose;
	public GameObject BtnClose;
	public void InitialList(List<DailyReward> list)
	{
		int count=0;
		foreach(DailyReward r in list)
		{
			if(r != null)
				count++;
		}
		ResetRewardCount(count);
		int index=0;
		foreach(DailyReward reward in list)
		{
			if(reward != null)
			{
				SignInItem item =	transform.GetChild(index).GetComponent<SignInItem>();
				item.ResetItem(reward);
				TeachingManager teaching =Assets.Core.Module<TeachingManager>.Instance;
				if(teaching.Prompt==PromptType._salary ||teaching.Prompt==PromptType._welfare)
				{
					GameObject objt =	item.gameObject;
					ShowTeaching(reward,objt);
				}
				index++;
				
			}
		}
		
	}
	private void ShowTeaching(DailyReward reward,GameObject objt)
	{
		TeachingManager tea =Assets.Core.Module<TeachingManager>.Instance;
		switch(reward.Type)
		{
		// The salary guide points at the entry only while it is not yet claimed (state 2).
		case BenefitModule.RewardType.Salary:
			if(reward.state!=2 && tea.Prompt==PromptType._salary)
			{
				tea.showHorizonPrompt(objt,350,showMode._left);	
				tea.setHorizonText(Localization.GetString("teach_signin_salary"));	
			}
			break;
		case  BenefitModule.RewardType.Welfare:
			if(tea.Prompt== PromptType._welfare)
			{
				int welfareTime=VIPManager.Instance.CurrentVipInfo.BasData.welfareTimes;
				// Remaining times equal to the VIP welfare allowance means none was used, so the
				// guide points at the entry; otherwise it points at close.
				if(reward.CurrentTimes==welfareTime)
				{
					tea.showHorizonPrompt(objt,350,showMode._left);	
					tea.setHorizonText(Localization.GetString("teach_signin_welfare"));	
				}
				else
				{
					tea.showHorizonPrompt(BtnClose,150,showMode._left);	
					tea.setHorizonText(Localization.GetString("teach_close"));	
				}
				
			}
			break;
		default:
			break;
		}
	}

		
			
	
	/// <summary>
	/// Column comes from the child count after adding: odd counts go left at x -118, even counts go
	/// right at x 333. For counts 1 and 2 the rows give y 180, for 3 and 4 y 0, and each later pair
	/// sits 180 lower.
	/// </summary>
	private void ResetRewardCount(int count)
	{
		while(transform.childCount<count)
		{
			GameObject temp=NGUITools.AddChild(gameObject,SignInItem);
			if(transform.childCount%2!=0)
			{
				
				temp.transform.localPosition=new Vector3(-118,-180*(transform.childCount/2-1),0);
			}
			else
			{
				temp.transform.localPosition=new Vector3(333,-180*(transform.childCount/2-2),0);
			}
			
		}
		while(count<transform.childCount)
		{
			GameObject temp=transform.GetChild(transform.childCount-1).gameObject;
			GameObject.DestroyImmediate(temp);
		}
		// Needs a UIDraggablePanel on this object; its scroll is reset after every resize.
		UIDraggablePanel temp2=GetComponent<UIDraggablePanel>();
		temp2.ResetPosition();
	}
	
}
