/*
 * Displays the first message of the message module's left list in a box under Root, but only while
 * SystemMessageView's show condition and left check both pass. OnUIToggle, and Update while the
 * block is open but Root is hidden, call RefreshLeft. RefreshLeft calls ResetBox, which copies the
 * message's base data into the labels and icon and keeps its functionUI as UIName. Clicking or
 * closing the box deletes the current message from the module by ID.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.MessageModule;
using Assets.Core;

public class DisplayerLeftMsgBoxView : MonoBehaviour 
{
	public UILabel Name = null;
	public UISprite Icon = null;
	public UILabel Describe = null;
	public UILabel BtnLabel = null;
	public GameObject Root = null;
	
	public static DisplayerLeftMsgBoxView Instance = null;
	
	//对应的界面名字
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
		// Root starts hidden, so Update refreshes the box on the first frame the block is open.
		Root.SetActiveRecursively(false);
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	public void OnUIToggle(UIBlock ui)
	{
		if(ui.Opened)
		{
			RefreshLeft();
		}
	}
	
	public void RefreshLeft()
	{
		if(SystemMessageView.Instance.CheckShowCondition())
		{
			if(SystemMessageView.Instance.CheckLeft())
			{
				Root.SetActiveRecursively(true);
				ResetBox();
			}
			else
			{
				Root.SetActiveRecursively(false);
			}
			
		}
		else
		{
			Root.SetActiveRecursively(false);
		}
	}
	
	private void ResetBox()
	{
		//默认是取第一项的
		DisplayerMessage dm = Module<MessageModule>.Instance.LeftList[0];
		// ResetBox is reached only from RefreshLeft after CheckLeft passes, and it always takes
		// the entry at index 0.
		Msg = dm;
		
		Name.text  = Msg.BaseData.name;
		Icon.spriteName = dm.BaseData.iconName;
		
		if(Msg.Para != null)
		{		
			// When Para is set, describe is treated as a format string with Para filling its
			// placeholders.
			Describe.text = string.Format(Msg.BaseData.describe,Msg.Para);
		}
		else
		{
			Describe.text = Msg.BaseData.describe;
		}
		
		BtnLabel.text = dm.BaseData.buttonName;
		
		//选择响应的界面
		_uiName = dm.BaseData.functionUI;
	}
	
	void OnButtonClick()
	{
		Module<MessageModule>.Instance.DelLeftMessage(this.Msg.ID);
	}

	//隐藏中央提示	
	void CloseMsgBox()
	{
		_uiName = null;
		Module<MessageModule>.Instance.DelLeftMessage(this.Msg.ID);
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
		// Polling here lets the box appear as soon as a left message qualifies while the block
		// stays open.
		if(Opened() && !Root.active)
		{
			RefreshLeft();
		}
	}
}
