/*
 * A clickable practice-mode cell. On start it fills its name and cost labels for its mode. A click
 * stores that mode as the current mode of the Practice component on managerTarget, then sends
 * "SelectMode" to that object. Practice then highlights the matching cell with WaitPractice and
 * clears every other cell with ResetMethod. The highlight is only a swap of the bg sprite between
 * two sprite names.
 */
using UnityEngine;

public class ModeCell : MonoBehaviour {
	public Practice.PracticeMode practiceMode;
	public UISlicedSprite bg;
	private bool _isEnable;
	public  UILabel nameLabel;
	public UILabel consumeLabel;
	private bool		_isSelect;
	public GameObject	managerTarget;
	private string		_functionName;
	
	void Start()
	{
		RefreshMoney();
	}
	
	/// <summary>
	/// True shows the selected sprite, false the normal one; with no bg assigned, neither branch
	/// changes anything.
	/// </summary>
	private void FlashMode(bool flash)
	{
		if(flash)
		{
			if(null != bg)
			{
				Debug.Log("flash mode!!");
				bg.spriteName = "radio2_2";
			}
		}
		else
		{
			if(null != bg)
			{
				bg.spriteName = "radio2_1";
			}
		}
	}
	
	public void WaitPractice()
	{
		_isSelect = true;
		Debug.Log("等待训练");
		FlashMode(_isSelect);
	}
	
	public void ResetMethod()
	{
		_isSelect = false;
		FlashMode(_isSelect);
	}
	
	/// <summary>
	/// CurrentMode must be set before the message goes out, because SelectMode on the receiver
	/// compares each cell against it.
	/// </summary>
	void OnClick()
	{
		Debug.Log("Click");
		Practice _practice = managerTarget.GetComponent<Practice>();
		_practice.CurrentMode = practiceMode;
		_functionName = "SelectMode";
		Send(_functionName);
	}
	
	/// <summary>
	/// An empty name sends nothing. With no target, the message goes to this cell's own object.
	/// DontRequireReceiver keeps Unity from logging an error when no component handles the method.
	/// </summary>
	private void Send(string functionName)
	{
		if (string.IsNullOrEmpty(functionName))
		{
			return;
		}
		
		if (managerTarget == null)
		{
			managerTarget = gameObject;
		}
		
		managerTarget.SendMessage(functionName, gameObject,SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// The Dan1 mode shows the coin price and the other three modes show gold prices, all read from
	/// CSConfig. A mode outside these four cases leaves both labels unchanged.
	/// </summary>
	public void RefreshMoney( )
	{
		switch(practiceMode)
		{
		case Practice.PracticeMode.Dan1:
			this.nameLabel.text = Localization.instance.Get("practice_civilianMode");
			this.consumeLabel.text = Assets.GameLogic.GameDefines.CSConfig.practiceCoin.ToString();
			break;
		case Practice.PracticeMode.Normal:
			this.nameLabel.text = Localization.instance.Get("practice_craftsmanMode");
			this.consumeLabel.text = Assets.GameLogic.GameDefines.CSConfig.practiceGold1.ToString();
			break;
		case Practice.PracticeMode.Dan2:
			this.nameLabel.text = Localization.instance.Get("practice_knightMode");
			this.consumeLabel.text = Assets.GameLogic.GameDefines.CSConfig.practiceGold2.ToString();
			break;
		case Practice.PracticeMode.Dream:
			this.nameLabel.text =  Localization.instance.Get("practice_nobleMode");
			this.consumeLabel.text = Assets.GameLogic.GameDefines.CSConfig.practiceGold3.ToString();
			break;
		}
	}
}
