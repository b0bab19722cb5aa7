/*
 * Controller for the sign-in panel. It sets a static Instance in Awake so list entries can reach
 * the box and CurrentReward. Opening requests the list, hides the box, attaches RefreshList, fires
 * the refresh event and checks the welfare box; closing detaches RefreshList. A YES from the box
 * claims through BenefitGet, but welfare first compares its gold cost with the player's gold.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.GameLogic.GameModules.BenefitModule;
using Assets.Core;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.TeachingModule;

public class SignInView : MonoBehaviour {
	public UIImageMsgBox Box;
	public DailyReward CurrentReward{get;set;}
	/// <summary>
	/// Set in Awake; entries check it for null before use.
	/// </summary>
	public static SignInView Instance;
	public SignInList List;
	private Player _master;
	void Awake()
	{
		Instance=this;
	}
	public void OnUIToggle(UIBlock ui)
	{
		if(ui.Opened)
		{
			SendListRequest();
			Box.gameObject.SetActiveRecursively(false);
			BenefitModule.Instance.refreshRewardListEventHandler+=RefreshList;
			// RefreshList is attached before the event fires, so this fire reaches it.
			BenefitModule.Instance.FireRefreshListEvent();
			//检测福利，打开
			BenefitModule.Instance.CheckAndOpenWelfareBox();
		}
		else
		{
			
			BenefitModule.Instance.refreshRewardListEventHandler -= RefreshList;
		}		
	}
	void Start()
	{
		Box.Show(false);
	}
	public void SendListRequest()
	{
		BenefitModule.Instance.BenefitInfo();
	}
	
	/// <summary>
	/// Named to match the message UIImageMsgBox sends. Only YES acts: welfare costing 50 with 30
	/// gold opens a YES/NO prompt, and OnMsgBoxResult opens Recharge on YES.
	/// </summary>
	private void OnImageMsgBoxResult(UIImageMsgBox.Result result)
	{
	    switch(result.ResultID)  
		{  
		case UIImageMsgBox.ResultID.YES: 
				if(CurrentReward.Type==BenefitModule.RewardType.Welfare)
				{

					 uint  gold=CharacterManager.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_GOLD);
					if(CurrentReward.ConsumeGold > gold)
					{
						UIMsgCenter.MsgBox(Localization.GetString("consume_notifynomoney"),UIMsgBox.ButtonType.YESNO,this.gameObject,null);
					}
					else
					{
						BenefitModule.Instance.BenefitGet();
					}
				}
				else
				{
					BenefitModule.Instance.BenefitGet();
				}
				break; 
		} 
	}
	public bool	 Opened()
	{
		UIBlock block=GetComponent<UIBlock>();
		return  block.Opened;
	}
	
	public void RefreshList(List<DailyReward> list)
	{
		List.InitialList(list);
	}
	/// <summary>
	/// Always returns false.
	/// </summary>
	public bool CheckListItem(DailyReward reward)
	{
		bool issuc=false;
		
		return issuc;
	}
	/// <summary>
	/// Advances the teaching prompt only in the salary or welfare step, then closes the panel.
	/// </summary>
	public void CloseUI()
	{
		TeachingManager teach=Assets.Core.Module<TeachingManager>.Instance;
		if(teach.Prompt ==PromptType._salary || teach.Prompt==PromptType._welfare)
		{
			teach.UpdatePrompt();
		}
		MainUI.Instance.ToggleUIBlock("SignIn");
	}
	void Update()
	{

	}
	public void OnMsgBoxResult(UIMsgBox.Result result)
    {
		switch (result.ResultID)
        {
            case UIMsgBox.ResultID.YES:
         		MainUI.Instance.ToggleUIBlock("Recharge");
                return;
            case UIMsgBox.ResultID.NO:
            default:
              
                break;
        }	
	}
}
