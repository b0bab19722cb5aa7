/*
 * Fills one activity row's labels, icon and HP bar from an STActivityInfo and, when clicked, asks
 * the ActivityManager to enter that activity. SetInfo must run before any click so that nBaseId
 * holds this row's id. The status and time labels turn red unless the activity is open and the
 * master player's level lies within its range.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.ActivityModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Core = Assets.Core;

public class ActItem : MonoBehaviour
{
	public UILabel name;
	public UILabel opened;
	public UILabel desc;
	public UILabel duration;
	public UISprite icon;
	public UISlider hpBar;
	
	uint nBaseId;
	// Use this for initialization
	void Start ()
	{		
	}
	
	// Update is called once per frame
	void Update ()
	{		
	}
	
	public void SetInfo(Assets.GameLogic.GameModules.ActivityModule.STActivityInfo info)
	{
		name.text = info.strName;
		// The HP bar is shown only for the gangboss query; the check further down may hide it
		// again.
		hpBar.gameObject.SetActiveRecursively(info.queryString=="gangboss");
		
		if(info.nStartState == 2)
			opened.text = Localization.GetString("activity_bosskilled");
		else
			opened.text = info.bOpen ? Localization.GetString("activity_open") : Localization.GetString("activity_close");
		// Comparing against the localized open text hides the bar whenever the row ends up showing
		// the closed or boss-killed text.
		if(opened.text!=Localization.GetString("activity_open"))
		{
			hpBar.gameObject.SetActiveRecursively(false);
		}	
		hpBar.sliderValue = info.nHPPercent/100.0f;
		
		desc.text = info.strDesc;
		// Times are packed as D*10000 + HH*100 + MM; for example, 31930 gives D 3, hour 19 and
		// minute 30.
		uint nStartT = info.nStartTime/10000;
		uint nStartTH = (info.nStartTime - nStartT*10000)/100;
		uint nStartTM = (info.nStartTime - nStartT*10000)%100;
		
		uint nEndT = info.nEndTime/10000;
		uint nEndTH = (info.nEndTime - nEndT*10000)/100;
		uint nEndTM = (info.nEndTime - nEndT*10000)%100;
		
		// An end clock time earlier than the start, such as 22:00 to 01:00, selects the cross-day
		// format.
		bool bCross = false;
		if(nStartTH > nEndTH)
		{
			bCross = true;
		}
		else if(nStartTH == nEndTH && nStartTM > nEndTM)
		{
			bCross = true;
		}
		
		if(info.bAllDay)
			duration.text = Localization.GetString("activity_allday");
		else
		{
			if(bCross)
				duration.text = string.Format(Localization.GetString("activity_duration_crossday"), nStartTH, nStartTM, nEndTH, nEndTM);
			else
				duration.text = string.Format(Localization.GetString("activity_duration"), nStartTH, nStartTM, nEndTH, nEndTM);
			
			if(info.queryString == "gangbattleshow")
			{
				// For gangbattleshow the text is replaced with the week label, the day_ key built
				// from the leading part, and then the times.
				duration.text = Localization.GetString("week")+Localization.GetString("day_"+nStartT)+string.Format(Localization.GetString("activity_duration_time"), nStartTH, nStartTM, nEndTH, nEndTM);
			}
				
		}
		
		nBaseId = info.nBaseId;
		
		icon.spriteName = info.strIcon;
		
		uint level = Core.Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
		// Both bounds are inclusive: with level 30, minLevel 30 and maxLevel 40, the labels stay
		// white.
		if(info.bOpen && info.minLevel <= level && info.maxLevel >= level)
		{
			opened.color = Color.white;
			duration.color = Color.white;
		}
		else
		{
			opened.color = Color.red; 
			duration.color = Color.red;
		}
	}
	
	void OnClick()
	{
		if(opened)
		{
			Core.Module<ActivityManager>.Instance.RequestEnterActivity(nBaseId);
		}
	}
}
