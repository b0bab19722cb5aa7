/*
 * Fills the first-charge gift panel. In Start it reads the gift info cached by
 * RechargeGiftManager, copies status, buddy description, buddy id and item array into fields, then
 * fills four item slots with their labels and the buddy cell. Each opening enables or disables the
 * reward button from the player's first-charge attribute. The static Instance is set in Awake and
 * cleared in OnDestroy. Claiming goes through RechargeGiftManager and closing through MainUI.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using CProto;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.RechargeGiftModule;

public class RechargeGiftUI : MonoBehaviour
{
	public static RechargeGiftUI Instance;
	
	public SimpleBuddyCell Buddy;
	public UILabel BuddyDesc;
	
	public SimpleItemCell ItemCell1;
	public SimpleItemCell ItemCell2;
	public SimpleItemCell ItemCell3;
	public SimpleItemCell ItemCell4;
	
	public UILabel Item1Desc;
	public UILabel Item2Desc;
	public UILabel Item3Desc;
	public UILabel Item4Desc;
	
	public UIDisableButton GetRewardBtn;
	
	private CMD_BENEFIT_FIRST_CHARGE_ITEMINFOSC _info;
	
	private string _buddyDesc;
	private FirstChargeGiftItem[] _items;
	
	private int _buddyID;
	
	private byte _status;
	
	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		Instance = null;
	}
	
	// Use this for initialization
	void Start ()
	{
		// Start runs once per component, so the slots reflect the cached info at first activation.
		_info = Module<RechargeGiftManager>.Instance.UIInfo;
		AssignVariables();
		SetItems();
		SetBuddy();
	}
	
	public void OnUIToggle( UIBlock ui )
	{
		if( ui.Opened )
		{
			SetButton();
		}
		else
		{
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public bool Opened()
	{
		UIBlock Block = GetComponent<UIBlock>();
		return Block.Opened;
	}
	
	public void Close()
	{
		MainUI.Instance.ShowUIBlock(gameObject.name, false);
	}
	
	void OnGetReward()
	{
		Module<RechargeGiftManager>.Instance.GetFirstChargeGift();
	}
	
	#region private functions
	
	private void AssignVariables()
	{
		// With no info the fields keep their defaults: no items and buddy id 0.
		if(_info != null)
		{
			_status = _info.m_cResult;
			// The description arrives as a buffer and is converted to a string before display.
			_buddyDesc = WelnoRio.ConvertToString(_info.m_aszBuddyDesc);
			_buddyID = (int)_info.m_dwBuddyBaseID;
			_items = _info.m_astItem;
		}
	}
	
	private void SetItems()
	{
		// Pairs slot indexes 0 to 3 with the matching cell and label.
		int cur = 0;
		SetItem(ItemCell1, Item1Desc, cur++);
		SetItem(ItemCell2, Item2Desc, cur++);
		SetItem(ItemCell3, Item3Desc, cur++);
		SetItem(ItemCell4, Item4Desc, cur++);		
	}
	
	private void SetItem(SimpleItemCell itemCell, UILabel label, int idx)
	{
		// The slot cells are expected to be FirstChargeGiftItemCell instances; the as-cast yields
		// null for any other type.
		FirstChargeGiftItemCell firstChargeItemCell = itemCell as FirstChargeGiftItemCell;
		
		// A slot is filled only when the array has a non-null entry at its index. With three
		// items, the fourth cell is reset to empty and its label cleared.
		if( _items != null && _items.Length > idx && _items[idx] != null ) 
		{
			PackObject obj = null;
			// Item id is narrowed to short and count to byte for the pack object factory.
			obj = Module<PackObjManager>.Instance.CreatePackObj((short)_items[idx].m_dwItemID, (byte)_items[idx].m_dwNum);
			firstChargeItemCell.Reset(obj);
			
			label.text = (obj != null) ? obj.Data.name : string.Empty;
		}
		else
		{
			firstChargeItemCell.Reset(null);
			label.text = string.Empty;
		}
	}
	
	private void SetBuddy()
	{
		RoleBaseParam role =  Module<CharacterManager>.Instance.GetPlayerData((short)_buddyID);
		Buddy.Reset(role);
		if(BuddyDesc != null)
		{
			BuddyDesc.text = _buddyDesc;
		}
	}
	
	/// <summary>
	/// Same rule as the activity panel: a zero first-charge attribute disables the claim button,
	/// and any other value enables it.
	/// </summary>
	private void SetButton()
	{
		uint nGift = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_FIRST_CHARGE);
		if(nGift == 0 && GetRewardBtn.Enabled)
		{
			GetRewardBtn.EnableButton(false);
		}
		else if(nGift != 0 && !GetRewardBtn.Enabled)
		{
			GetRewardBtn.EnableButton(true);
		}
	}
	
	#endregion
}
