/*
 * Login reward panel. On open it attaches RefreshDays and CloseUI to BenefitModule events and
 * requests the day details; on close it detaches them. A received list goes to LogInRewardList,
 * and the result event closes the panel and shows a success notice.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.BenefitModule;
using Assets.Core;
using System.Collections.Generic;
using Assets.GameLogic.Data;

public class LogInRewardView : MonoBehaviour {
	public LogInRewardList List;
	
	public DailyReward Reward{get;set;}
	void Start()
	{
		
	}
	/// <summary>
	/// Handlers are attached before the request is sent, and every open must be matched by a close,
	/// or handlers pile up.
	/// </summary>
	public void OnUIToggle(UIBlock ui)
	{
		if(ui.Opened)
		{
			BenefitModule.Instance.refreshLogInEventHandler+=RefreshDays;
			BenefitModule.Instance.refreResultEventHandler+=CloseUI;
			SendDaysRequest();
		}
		else
			
		{
			BenefitModule.Instance.refreshLogInEventHandler -= RefreshDays;
			BenefitModule.Instance.refreResultEventHandler-=CloseUI;
		}		
	}
	
	private void RefreshDays(List<BenefitData> list)
	{
		List.InitialList(list);
		
	}
	private void SendDaysRequest()
	{
		BenefitModule.Instance.BenefitDetail();
	}
	public void CloseUI()
	{
		MainUI.Instance.ToggleUIBlock("LogInRewardUI");
		UIMsgCenter.Notify(Localization.GetString("signin_loginsuccess"),false);
	}
}
