/*
 * Main-UI button that shows either the generic activities label or the first qualifying open
 * activity, updating from the lists pushed through the ActivityManager state event.
 * InitialActivityButton must be called first, because it caches the sliced sprite that
 * ActivityStateChange writes to and subscribes to the event. A click opens the Activity panel, or
 * enters the remembered activity directly when one is open; when IsActivity is false, the click
 * opens the reward panel instead.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.ActivityModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Core = Assets.Core;


public class ActivityButton : MonoBehaviour
{
	/// <summary>
	/// Zero means no qualifying activity; ActivityStateChange sets it and OnClick reads it.
	/// </summary>
	uint nOpenedAct = 0;  //< 当前开启的周常活动 id
	public UILabel _lable;
	public int activityType;
	
    private GameObject goHighlight = null;
	
	private UISlicedSprite spriteBtn;
	public bool IsActivity;
	// Use this for initialization
	void Start ()
	{
	}
	
	//< 扩展初始化方法
	public void InitialActivityButton()
	{	
		spriteBtn = gameObject.GetComponentInChildren<UISlicedSprite>();
		Core.Module<ActivityManager>.Instance._activityStateChange += ActivityStateChange;
		IsActivity = true;
	}
	
	void OnDestroy()
	{
		// Checking for the manager first means unsubscribing is skipped during teardown when no
		// manager instance exists.
		if(Core.Module<ActivityManager>.Instance != null)
		{
		   	Core.Module<ActivityManager>.Instance._activityStateChange -= ActivityStateChange;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void OnClick()
	{
		if(IsActivity)
		{
			TeachingManager teachingMgr = Core.Module<TeachingManager>.Instance; 
			if(teachingMgr.Prompt == PromptType._activity)
				Core.Module<TeachingManager>.Instance.UpdatePrompt();
			
			Core.Module<ActivityManager>.Instance.openActivityType = activityType;
			if(nOpenedAct == 0)
				MainUI.Instance.ToggleUIBlock("Activity");
			else
				Core.Module<ActivityManager>.Instance.RequestEnterActivity(nOpenedAct);

		}
		else
		{
			MainUI.Instance.ToggleUIBlock("NewRewardUI");
		}
	}
	
	//< 活动状态发生变化
	public void ActivityStateChange(List<STActivityInfo> actInfoData)
	{
		// The defaults are reset before the scan, so a list with no match restores the plain label
		// and icon.
		nOpenedAct = 0;
		_lable.text = Localization.GetString("mainui_activities");
		if(activityType==1)
			_lable.text = Localization.GetString("mainui_alldayactivities");
		bool bOpen = false;
		string strIcon = "main_activities";
		foreach(STActivityInfo act in actInfoData)
		{
			// Only the first entry that passes every filter is used; any later matches are
			// ignored.
			if(act.bOpen && !act.bAllDay && act.nStartState != 2 && act.dontShowInMainUI == 0)
			{
				bOpen = true;
				nOpenedAct = act.nBaseId;
				_lable.text = act.strName;
				strIcon = act.strIcon;
				break;
			}
		}
		
		spriteBtn.spriteName = strIcon;
		
		if(bOpen)
		{
	        // The effect is created once and kept while an activity stays open, then destroyed
	        // when no entry qualifies.
	        if (goHighlight == null)
	        {
	            goHighlight = NGUITools.AddChild(gameObject, ResourceMgr.Load("Prefabs/Effect/UI/huodong") as GameObject);
                
	            goHighlight.SetActiveRecursively(gameObject.active);
				goHighlight.transform.localPosition = new Vector3(0, 0, -1);
	        }
		}
		else if(goHighlight != null)
	    {
	        GameObject.Destroy(goHighlight);
	        goHighlight = null;
	    }
	}
}
