/*
 * Picks a message from the message module's right list and shows it as a corner button, then as a
 * full box once that button is pressed. RefreshRight chooses a message with GetProperMsg, hides
 * Root, and shows RightBtn with the message's icon. OnBtn hides the button and calls ResetBox,
 * which chooses a message again and fills Root's labels. Update refreshes while the block is open
 * and neither Root nor RightBtn is active. OnButtonClick deletes the current message from the
 * module.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.MessageModule;
using Assets.Core;
using Assets.GameLogic.GameModules.Worldmap;

public class DisplayerRightMsgBoxView : MonoBehaviour 
{
	public UILabel Name = null;
	public UISprite Icon = null;
	public UILabel Describe = null;
	public UILabel BtnLabel = null;
	public GameObject Root = null;
	public GameObject RightBtn = null;
	public UISprite BtnBg = null;
	
	public static DisplayerRightMsgBoxView Instance = null;
	
	//对应的界面名字//表示右下角的按钮所对应的 
	private string _uiName = string.Empty;
	public string UIName
	{
		get
		{
			return _uiName;
		}
	}
	
	public DisplayerMessage Msg = null;
	
	void Awake()
	{
		Instance = this;
		Root.SetActiveRecursively(false);
		RightBtn.SetActiveRecursively(false);
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	public void OnUIToggle(UIBlock ui)
	{
		if(ui.Opened)
		{
			RefreshRight();
		}
	}
	
	public void RefreshRight()
	{
		// Msg is overwritten on each refresh and becomes null when nothing qualifies.
		Msg = GetProperMsg();
		if(Msg != null)
		{
			//重置右下角的信息
			Root.SetActiveRecursively(false);
			ResetBtn();
			//只有在默认状态的时候右下角才呈现出来
			RightBtn.SetActiveRecursively(true);
		}
		else
		{
			Root.SetActiveRecursively(false);
			RightBtn.SetActiveRecursively(false);
		}
	}
	
	private DisplayerMessage GetProperMsg()
	{
		
		// No message is offered while the world map view is open or the right check fails.
		if(WorldMapView.Instance.Opened())
		{
			return null;
		}
		
		if(!SystemMessageView.Instance.CheckRight())
		{
			return null;
		}
	
		// tag is true only when the worldmap module exists and reports the main city.
		bool tag = false;
		if(Module<WorldmapModule>.Instance != null)
		{
			tag = Module<WorldmapModule>.Instance.InMainCity();		
		}
		
		DisplayerMessage dm = null;
		List<DisplayerMessage> list = Module<MessageModule>.Instance.RightList;
		for( int i = 0 ; i < list.Count ; i++)
		{
			DisplayerMessage msg = list[i];
			// This returns the first entry that is shown everywhere (nonzero showAllPlace) or any
			// entry when in the main city; outside the city, an entry with showAllPlace 0 is
			// skipped.
			if(msg.BaseData.showAllPlace != 0 || tag)
			{
				dm = msg;
				break;
			}
		}
		return dm;
	}
	
	private void ResetBtn()
	{
		BtnBg.spriteName = Msg.BaseData.iconName;
	}
	
	private void ResetBox()
	{
		DisplayerMessage dm = GetProperMsg();
		if(dm != null)
		{
			Root.SetActiveRecursively(true);
			Msg = dm;
			Name.text  = Msg.BaseData.name;
			
			if(Msg.Para != null)
			{		
				Describe.text = string.Format(Msg.BaseData.describe,Msg.Para);
			}
			else
			{
				Describe.text = Msg.BaseData.describe;
			}
			
			BtnLabel.text = Msg.BaseData.buttonName;
			
			//选择响应的界面
			_uiName = Msg.BaseData.functionUI;
			// Only base ID 11 shows its own icon; every other message uses the fixed sprite name.
			if(Msg.BaseData.ID == 11)
			{
				Icon.spriteName = Msg.BaseData.iconName;
			}
			else
			{
				Icon.spriteName = "item0003";
			}
		}
	}
	
	//界面中的动态按钮响应
	void OnBtn()
	{
		RightBtn.SetActiveRecursively(false);
		// ResetBox picks the message again instead of reusing Msg; if none qualifies, Root stays
		// hidden and Msg keeps its earlier value.
		ResetBox();
	}

	void OnButtonClick()
	{
		Module<MessageModule>.Instance.DelRightMessage(this.Msg);
	}
	
	//界面是否打开
	public bool Opened()
	{
		UIBlock ui = this.GetComponent<UIBlock>();
		return ui.Opened;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Both hidden means nothing is displayed, so this re-runs the selection every frame until
		// something qualifies.
		if(Opened() && !Root.active && !RightBtn.active)
		{
			RefreshRight();
		}
	}
}
