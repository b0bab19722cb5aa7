/*
 * Shows the guild boss activity panel. On open it selects tab 5, subscribes to ActivityManager's
 * state, entered and request-enter events, and lists the "gangboss" entries; if one is open and
 * not in start state 2, it queries fresh activity info. Closing the block detaches all three
 * handlers. Other buttons open the member, list, welfare, activity and bag blocks.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.Core;
using Assets.GameLogic.GameModules.ActivityModule;
using CProto;
using System.Collections.Generic;

public class ArmyGroupActivityView : MonoBehaviour {
	
	public ArmyGroupActivityList ActList;
	public CheckController Controller;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnUIToggle(UIBlock ui){
        if (ui.Opened)
        {
			Controller.SwitchCheck(5);
			Module<ActivityManager>.Instance._activityStateChange += ActivityStateChange;
			Module<ActivityManager>.Instance._enteredActivity += OnEnterAct;
			Module<ActivityManager>.Instance._requestEnterActivity += OnRequestEnterAct;
			List<STActivityInfo> actInfo = Module<ActivityManager>.Instance.GetActInfo("gangboss");
			ActivityStateChange(actInfo);
			bool isShow = false;
			foreach(STActivityInfo info in actInfo){
				// isShow ends true if any matching entry qualifies; later entries never set it
				// back to false.
				if (info.queryString == "gangboss" && info.bOpen && info.nStartState != 2) {
					isShow = true;
				}
			}
			if (isShow) {
				Module<ActivityManager>.Instance.QueryActInfo();
			}
        }
        else
        {
			Module<ActivityManager>.Instance._activityStateChange -= ActivityStateChange;
			Module<ActivityManager>.Instance._enteredActivity -= OnEnterAct;
			Module<ActivityManager>.Instance._requestEnterActivity -= OnRequestEnterAct;
		}
	}
	
	public void OnRequestEnterAct(STActivityInfo actInfo)
	{
		if (actInfo.queryString == "gangboss") {
			// A request for a closed boss activity, or one in start state 2, triggers
			// QueryGangBossSettle; other requests are ignored here.
			if (!actInfo.bOpen || actInfo.nStartState == 2) {
				Module<ActivityManager>.Instance.QueryGangBossSettle();
			}
		}
	}
	
	public void ActivityStateChange(List<STActivityInfo> actInfoData)
	{
		// Keeps only "gangboss" entries, so an empty result makes ResetCount remove every item.
		List<STActivityInfo> info = new List<STActivityInfo>();
		foreach(STActivityInfo locaInfo in actInfoData){
			if (locaInfo.queryString == "gangboss") {
				info.Add(locaInfo);
			}
		}
		ActList.InitialList(info);
	}
	
	public void OnEnterAct(){
		// The block is toggled only while this object is active, so an entered event arriving
		// while it is inactive does nothing.
		if (gameObject.active) {
			MainUI.Instance.ToggleUIBlock("ArmyGroupActivity");
		}
	}

    private void OnMemberList()
    {
        MainUI.Instance.ShowUIBlock("ArmyGroupUI", true);
    }

    private void OnAGList()
    {
        Module<ArmyGroupManager>.Instance.OpenAGList = true;
        MainUI.Instance.ShowUIBlock("ArmyGroupUI", true);
    }

    private void OpenAGWelfare()
    {
        MainUI.Instance.ShowUIBlock("AGWelfareUI", true);
    }

    private void OpenAGRecord()
    {
        MainUI.Instance.ShowUIBlock("ArmyGroupActivity", true);
    }

    private void OpenAGBag()
    {
		// Only role type 2 may open the bag, with tab 4 selected first; any other role gets a
		// notice.
		if (CheckMasterType()) {
			Controller.SwitchCheck(4);
			MainUI.Instance.ShowUIBlock("ArmyGroupBag", true);
		}
		else{
			UIMsgCenter.Notify(Localization.GetString("armygroup_transfer_cancel"), false);
		}
    }
	
	private bool CheckMasterType(){
		bool flag = false;
		Player player = Module<CharacterManager>.Instance.MasterPlayer();
		GangRole localRole = Assets.Core.Module<ArmyGroupManager>.Instance.GetAGRoleData((int)player.GetRoleDBID());
		if(localRole != null && localRole.m_dwRoleType == 2)
		{flag = true;}
		return flag;
	}
}
