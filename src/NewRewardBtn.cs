/*
 * Switches a main UI button between a new-reward mode and an activities mode. While the reward is
 * shown, Update compares Time.realtimeSinceStartup with _toTime, which is read from
 * NewRewardManager's cooldown. Before that time it shows the remaining time; after it, it shows
 * the claim text and adds one highlight effect as a child. Hide switches to activities mode and
 * removes the highlight.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.NewRewardModule;

public class NewRewardBtn : MonoBehaviour
{
	public static NewRewardBtn Instance;
	public UILabel Label;
	public UISprite Icon;
	/// <summary>
	/// Compared against Time.realtimeSinceStartup, so the cooldown value is read as a point on that
	/// clock.
	/// </summary>
	private float _toTime;
	
    private string LabelText = "mainui_newreward_get";
	
	void Awake()
	{
		Instance = this;	
	}
	
	// The script was destroyed
    private void OnDestroy()
	{
		Instance = null;
	}

	private bool _show;
 
	// Use this for initialization
	void Start () 
	{	
		// Whether the reward is available is read only once here; after that, only Hide changes
		// it.
		_show = Module<NewRewardManager>.Instance.RewardAvailable;
		ResetBtn();		
	}
	
	void OnEnable()
	{
		RefreshCD();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (_show && Label != null)
		{
           	float currentTime = Time.realtimeSinceStartup;
			
           	if (currentTime < _toTime)
           	{
           		// Example: _toTime 130.5 at current time 100.2 passes 30, because the cast to int
           		// truncates.
           		Label.text = WelnoRio.Time2String((int)(_toTime - currentTime));
				
				// A highlight left from an earlier ready state is removed while counting down.
				if (_show && goHighlight != null)
					{
						Destroy(goHighlight);
						goHighlight = null;
					}
           	}
			else
			{
				Label.text = Localization.GetString(LabelText);
				// Created only when none exists, so at most one highlight is attached; it is
				// placed at local z -2.
				if (_show && goHighlight == null)
					{
						goHighlight = NGUITools.AddChild(gameObject , ResourceMgr.Load("Prefabs/Effect/UI/huodong") as GameObject);
						goHighlight.transform.localPosition = new Vector3 (goHighlight.transform.localPosition.x , goHighlight.transform.localPosition.y , -2f);
					}
			}
		}
	}
	
	public void RefreshCD()
	{
		// Refreshed on each enable, so the countdown follows the manager's latest cooldown.
		if (Module<NewRewardManager>.Instance != null)
        {
		_toTime = (float)Module<NewRewardManager>.Instance.CoolDownTime; 
        }
	}
	
	public void Hide()
	{
		_show = false;
		ResetBtn();
		
		if (goHighlight != null)
		{
			Destroy(goHighlight);
			goHighlight = null;
		}
	}
	
	public UILabel LabelBtn;
	
	public void ResetBtn()
	{
		// Hidden mode shows the activities label and icon, turns off the countdown label and sets
		// up ActivityButton; shown mode restores the reward label and gift icon.
		if(!_show)
		{
			LabelBtn.text = Localization.GetString("mainui_activities");
			Label.enabled = false;
			Icon.spriteName = "main_activities";
			ActivityButton.InitialActivityButton();
		}
		else
		{
			Label.enabled = true;
			LabelBtn.text = Localization.GetString("mainui_newreward");
			Icon.spriteName = "main_gift";
				
		}
    }

	private GameObject goHighlight;
	public ActivityButton ActivityButton;
}
