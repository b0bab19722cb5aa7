/*
 * Switches a main-screen button between recharge and recharge-gift modes from the gift manager's
 * status. Each mode sets the background sprite, which of the icon and the label is visible, the UI
 * name the toggle opens, and whether a highlight effect child exists.
 */
using UnityEngine;

using Assets.Core;
using Assets.Core.DataManager;

using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.RechargeGiftModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.GameSettingModule;

public class RechargeGiftBtn : MonoBehaviour 
{
	
	public static RechargeGiftBtn Instance;
	
	public UIToggleButton ToggleButton;
	public UISprite Background;
	public UISprite Recharge;
	public UILabel Label;
	
	/// <summary>
	/// Present only in gift mode; the null checks keep at most one effect child.
	/// </summary>
	GameObject _highLight;
	bool _enable=false;
	
	void Awake()
	{
		Instance = this;
	}
	
	void OnDestroy()
	{
		Instance = null;
	}

	public void BtnFunctionGift()
	{
		Background.spriteName = "main_rechargegift";
		Recharge.enabled = false;
		Label.enabled = true;
		
		ToggleButton.ToggleUIName = "RechargeActivityUI";
		
		if(_highLight == null)
		{
			_highLight = NGUITools.AddChild(this.gameObject, ResourceMgr.Load("Prefabs/Effect/UI/huodong") as GameObject);
		}
	}
	public void BtnFunctionRecharge()
	{
		Background.spriteName = "main_recharge";
		Recharge.enabled = true;
		Label.enabled = false;
		
		ToggleButton.ToggleUIName = "Recharge";
		
		if(_highLight != null)
		{
			NGUITools.Destroy(_highLight);
			_highLight = null;
		}
	}
	
	void Start () 
	{
		RechargeGiftManager rechargeGiftManager = Module<RechargeGiftManager>.Instance;
		if(rechargeGiftManager != null)
		{
			byte status = rechargeGiftManager.Status;
			// Status 1 selects recharge mode, and any other value selects gift mode.
			if(status == 1)
			{
				BtnFunctionRecharge();
			}
			else
			{
				BtnFunctionGift();
			}
			
			GameSettingModule gameSettingModule = Module<GameSettingModule>.Instance;
			// The length check avoids reading past the array. A zero at index 2 removes the
			// button's GameObject entirely.
			if(gameSettingModule.OpenFunction.Length > 2 &&
				gameSettingModule.OpenFunction[2] == 0)
			{
				Hide();
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void Hide()
	{
		NGUITools.Destroy(gameObject);
	}
}
