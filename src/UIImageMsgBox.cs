/*
 * Box that shows one DailyReward. Show(reward) turns it on and stores the reward. It then picks
 * the message and which Give, Gain and Vip sections are visible by reward type and sets teaching
 * prompts. RefreshBox fills in the amount, icon and name. Buttons and presses report a Result
 * through SendEvent, by SendMessage to _eventReceiver when one is set or else to a delegate.
 * BoxHideType decides whether a press closes the box, and hiding resets it to LoseFocus.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.BenefitModule;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.TeachingModule;

public class UIImageMsgBox : MonoBehaviour {
	
	public GameObject Vip;
	public GameObject Give;
	public GameObject Gain;
	public UISprite GoldIcon;
	public UISprite CoinIcon;
	public UILabel GoldLabel;
	public UILabel CoinLabel;
	public UILabel Times;
	public UISprite Icon;
	public UILabel MsgLabel;
	public UILabel NameLabel;
	/// <summary>
	/// Last reward shown; OnButton1Click reads its Type, so Show(reward) must come before a click.
	/// </summary>
	private DailyReward _currentReward;
	public GameObject BtnYes;
	public GameObject BtnClose;
	public GameObject UIClose;
	public GameObject _eventReceiver;
	private object _customData;
	private string _defaultYes;
	private string _defaultNO;
	public HideType BoxHideType{get;set;}
	private UIImageMsgBox.OnImageMsgBoxResult _eventDelegate;
	
	void Start()
	{
		_defaultYes=Localization.GetString("ok");
		_defaultNO=Localization.GetString("cancle");
	}
	/// <summary>
	/// With LoseFocus, any press down on the box reports CLOSE and then hides it.
	/// </summary>
	void OnPress(bool isDown)
	{
		if(BoxHideType==HideType.LoseFocus && isDown)
		{
			SendEvent(ResultID.CLOSE);
			Show(false);	
			
		}	
	}

	public delegate void OnImageMsgBoxResult(Result result);
	public struct Result
	{
		public ResultID ResultID;
		public object CustomData;
		public bool Checked;
	}
	public enum ResultID
	{
		YES=0,
		NO,
		CLOSE
	}
	public enum HideType
	{
		Manual=0,
		LoseFocus,
		TimeOut	
	}
	public bool Shown()
	{
		return gameObject.active;
	}
	/// <summary>
	/// Hiding resets BoxHideType to LoseFocus, so the next box closes on a press unless it is
	/// changed.
	/// </summary>
	public void Show(bool show)
	{
		gameObject.SetActiveRecursively(show);
		if(!show)
		{
			BoxHideType=HideType.LoseFocus;
		}
		
	}
	public void Show(DailyReward reward)
	{
		Show(true);		
		_currentReward=reward;
		// Salary shows only the gain section. Welfare shows gold cost, gain and VIP times.
		// Recharge shows gain with a fixed coin icon, and gang salary matches salary without
		// teaching. Other types leave the sections as they were.
		if(reward.Type==BenefitModule.RewardType.Salary)
		{
			MsgLabel.text=Localization.GetString("signin_salarymsg");
			Give.SetActiveRecursively(false);
			Gain.SetActiveRecursively(true);
			Vip.SetActiveRecursively(false);
			TeachingManager teaching=Assets.Core.Module<TeachingManager>.Instance;
			if(teaching.Prompt==PromptType._salary)
			{
				Assets.Core.Module<TeachingManager>.Instance.showHorizonPrompt(BtnYes,150,showMode._right);	
				teaching.setHorizonText(Localization.GetString("teach_signin_getsalary"));	
			}
		}
		else if(reward.Type == BenefitModule.RewardType.Welfare)
		{
			MsgLabel.text=Localization.GetString("signin_welfaremsg");
			GoldLabel.text=reward.ConsumeGold.ToString();
			Give.SetActiveRecursively(true);
			Gain.SetActiveRecursively(true);
			Vip.SetActiveRecursively(true);
			Times.text=reward.CurrentTimes.ToString();
			
			TeachingManager teaching=Assets.Core.Module<TeachingManager>.Instance;
			if(teaching.Prompt==PromptType._welfare)
			{
				// The same allowance check as SignInList: with no use spent the guide points at
				// YES, otherwise at close.
				int welfareTime=VIPManager.Instance.CurrentVipInfo.BasData.welfareTimes;
				if(reward.CurrentTimes==welfareTime)
				{
					Assets.Core.Module<TeachingManager>.Instance.showHorizonPrompt(BtnYes,150,showMode._right);	
					teaching.setHorizonText(Localization.GetString("teach_signin_getwelfare"));		
				}
				else
				{
				Assets.Core.Module<TeachingManager>.Instance.showHorizonPrompt(BtnClose,120,showMode._right);	
				teaching.setHorizonText(Localization.GetString("teach_close"));	
				}
			}
		}
		else if(reward.Type == BenefitModule.RewardType.Recharge)
		{
			MsgLabel.text=Localization.GetString("signin_rechargemsg");
			Give.SetActiveRecursively(false);
			Gain.SetActiveRecursively(true);
			Vip.SetActiveRecursively(false);
			CoinIcon.spriteName="item0003";
		}
		else  if(reward.Type == BenefitModule.RewardType.GangSalary)
		{
			MsgLabel.text=Localization.GetString("signin_salarymsg");
			Give.SetActiveRecursively(false);
			Gain.SetActiveRecursively(true);
			Vip.SetActiveRecursively(false);
		}
		
		RefreshBox(reward);
	}
		
	/// <summary>
	/// Recharge shows a localized gift text in place of a coin amount.
	/// </summary>
	private void RefreshBox(DailyReward reward)
	{
		if(reward.Type==BenefitModule.RewardType.Recharge)
		{
			CoinLabel.text=Localization.GetString("signin_rechargegift");
		}
		else
		{
			CoinLabel.text=WelnoRio.ShortenNumberString((uint)reward.CoinGain);
		}
		
		Icon.spriteName=reward.icon;
		NameLabel.text=reward.name;
	}
	
	/// <summary>
	/// After YES a welfare box stays open; other types hide, and in the salary teaching step the
	/// guide moves to the panel's close.
	/// </summary>
	private void OnButton1Click()
	{
		SendEvent(ResultID.YES);
		if(_currentReward.Type == BenefitModule.RewardType.Welfare)
		{
			
		}
		else
		{
			TeachingManager teaching=Assets.Core.Module<TeachingManager>.Instance;			
			if(teaching.Prompt==PromptType._salary)
			{
				Assets.Core.Module<TeachingManager>.Instance.showHorizonPrompt(UIClose,120,showMode._left);	
				teaching.setHorizonText(Localization.GetString("teach_close"));	
			}
			Show(false);
		}
		
	}
	
	/// <summary>
	/// NO always hides the box after reporting, moving the welfare guide to close.
	/// </summary>
	private	void OnButton2Click()
	{
		SendEvent(ResultID.NO);
		TeachingManager teaching=Assets.Core.Module<TeachingManager>.Instance;
		if(teaching.Prompt ==PromptType._welfare)
		{
			Assets.Core.Module<TeachingManager>.Instance.showHorizonPrompt(UIClose,120,showMode._left);	
			teaching.setHorizonText(Localization.GetString("teach_close"));	
		}
		Show(false);	
		
		
	}
	
	/// <summary>
	/// Sets LoseFocus before reporting. The receiver object wins over the delegate, and with
	/// neither set the result is dropped. Checked stays false.
	/// </summary>
	private void SendEvent(ResultID resultID)
	{
			BoxHideType=HideType.LoseFocus;
			if(_eventReceiver != null)
			{
                Result result;
                result = new Result();
                result.ResultID = resultID;
                result.CustomData = _customData;
				_eventReceiver.SendMessage("OnImageMsgBoxResult", result); 
            }
            else if (_eventDelegate != null)
            {
                Result result;
                result = new Result();
                result.ResultID = resultID;
                result.CustomData = _customData;
				
				_eventDelegate(result);
			}
	}
	
}
