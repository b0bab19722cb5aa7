/*
 * One entry in the sign-in list for a DailyReward. ResetItem copies the icon, coin gain, message
 * and name, then RefreshRewardState styles the entry by state 0, 1 or 2. A click routes through
 * Send, which calls the method named by the reward's FunctionName on this object. The handlers
 * below then open SignInView's shared box or another panel. For login rewards the state also
 * writes BenefitModule's LogIned flag, which LogInRewardItem reads.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.BenefitModule;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.GiftBagModule;
using Assets.GameLogic.GameModules.SevenDaysGiftModule;
public class SignInItem : MonoBehaviour {
	public UISprite Icon;
	public UISprite Bg;
	public UILabel Conent; 
	public UILabel State;
	public UILabel nameLabel;
	public UILabel Coin;
	public GameObject Gain;
	public DailyReward Reward{get;set;}
	/// <summary>
	/// Whether the Gain marker may show in state 1; false when coin gain is zero or less.
	/// </summary>
	private bool _isShow=true;
	
	public void ResetItem(DailyReward reward)
	{
		if(reward != null)
		{
			Reward =reward;	
		}
		else
		{
			// A null reward changes nothing shown, and Reward keeps its earlier value.
			SetNuUll();
			return;
		}
		Icon.spriteName=reward.icon;
		Coin.text=WelnoRio.ShortenNumberString((uint)reward.CoinGain);
		Conent.text=Reward.msg;
		nameLabel.text=Reward.name;
		if(reward.CoinGain<=0)
		{
			_isShow=false;
		}
		else
		{
			_isShow=true;
		}
		RefreshRewardState();
	}
	/// <summary>
	/// Needs Reward set first. State 0 doesn't touch the collider, so it keeps whatever enabled
	/// state it had.
	/// </summary>
	public void RefreshRewardState()
	{
		BoxCollider collider = gameObject.GetComponent<BoxCollider>(); 
		switch(Reward.state)
		{
			case 0:
				Bg.spriteName="tactics_itemdisable";
				State.text=Localization.GetString("signin_stateno");
				Gain.SetActiveRecursively(false);
				break;
			case 1:
				Bg.spriteName="tactics_itemNormal";
				collider.enabled=true;
				// A claimable login reward marks LogIned false; state 2 sets it true.
				if(Reward.Type == BenefitModule.RewardType.LogIn)
				{
					BenefitModule.Instance.LogIned=false;
				} 
			
				if(Reward.Type == BenefitModule.RewardType.Gift)
				{
					int count=GiftBagModule.Instance.GiftList.Count;
					State.text=string.Format(Localization.GetString("signin_statecount"),count);
				}
				else if(Reward.Type == BenefitModule.RewardType.InviteGift)
				{
					State.text=Localization.GetString("invitegift_title1");
				}
				else if(Reward.Type == BenefitModule.RewardType.SevenDaysGift)
				{
					int day=SevenDaysGiftManager.Instance.Day;
					State.text=string.Format(Localization.GetString("sevendays_gift_signin_title"),day);
				}
				else
				{
					State.text=Localization.GetString("signin_stateok");
				}
				
				
				
				Gain.SetActiveRecursively(_isShow);
				break;
			case 2:
				Bg.spriteName="tactics_itemdisable";
				State.text=Localization.GetString("signin_stateed");
				if(Reward.Type==BenefitModule.RewardType.LogIn)
				{
					collider.enabled=true;
					BenefitModule.Instance.LogIned=true;
				
				}
				else
				{
					collider.enabled=true;
				}
				Gain.SetActiveRecursively(false);
				break;
			default:
				break;
		}
	}
	public void SetNuUll()
	{

		
	}
	/// <summary>
	/// Clicks are ignored in state 0. Welfare sends only while CurrentTimes is nonzero. Other types
	/// send in state 1, and in state 2 only for login, so a claimed login entry still opens its
	/// panel.
	/// </summary>
	private void OnClick()
	{
		if(Reward.state != 0)
		{
			if(SignInView.Instance!=null)
			{
				// Lets SignInView's box result handler know which reward the box answers.
				SignInView.Instance.CurrentReward=Reward;
			}
		
			if(Reward.Type==BenefitModule.RewardType.Welfare)
			{
				
				if(Reward.CurrentTimes==0)
				{
					UIMsgCenter.Notify(Localization.GetString("signin_notify"),false);
				}
				else
				{
						Send();
				}
			}
			else 
			{
				if(Reward.state==1)
				{
					Send();
				
				}

				else 
				{
					if(Reward.Type==BenefitModule.RewardType.LogIn)
					{
						
						Send();
					}
				}
			}
			
		}
		
	}
	/// <summary>
	/// For example a FunctionName of "OnSalary" runs OnSalary below; DontRequireReceiver means an
	/// unknown name raises no error. The receiver defaults to this object.
	/// </summary>
	private void Send()
	{
		if(string.IsNullOrEmpty(Reward.FunctionName))
			return;
		
		if(Reward.EevenReceiver == null)
		{
			Reward.EevenReceiver=this.gameObject;
		}
		this.gameObject.SendMessage(Reward.FunctionName,Reward.EevenReceiver,SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Salary, welfare, recharge and AG salary all open the shared box and do nothing when no
	/// SignInView exists.
	/// </summary>
	private	void OnSalary()
	{
		if(SignInView.Instance !=null)
		{
			SignInView.Instance.Box.Show(Reward);
		}
		
	}
	private	void OnWelfare()
	{
		if(SignInView.Instance !=null)
		{
			SignInView.Instance.Box.Show(Reward);
			
		}
		
	}
	private void OnLogIn()
	{
		MainUI.Instance.ToggleUIBlock("LogInRewardUI");
	}
	private void OnRecharge()
	{
		if(SignInView.Instance !=null)
		{
			SignInView.Instance.Box.Show(Reward);
		}
		
	}
	private void OnSevenDaysGift()
	{
		MainUI.Instance.ShowUIBlock("SevenDaysGiftUI",true);
	}
	/// <summary>
	/// Opens the gift bag only when it holds at least one gift; otherwise it shows a notice.
	/// </summary>
	public void OnGift()
	{
		int count=GiftBagModule.Instance.GiftList.Count;
		if(count > 0)
		{
			MainUI.Instance.ToggleUIBlock("GiftBagUI");
		}
		else
		{
			UIMsgCenter.Notify(Localization.GetString("signin_nogift"),false);
		}
	}
	public void OnInviteGift()
	{
		MainUI.Instance.ToggleUIBlock("InviteFriendsUI");
	}
	public void OnAGSalary()
	{
		if(SignInView.Instance !=null)
		{
			SignInView.Instance.Box.Show(Reward);
		}
		
	}
	
	
}
