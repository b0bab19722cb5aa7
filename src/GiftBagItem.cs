/*
 * Shows one gift bag entry and handles claiming it. ResetItem stores the GiftBagItemInfo and fills
 * the label and icon. ShowTips lists the bag's contents in a tip whose button targets GetGift on
 * this GameObject. GetGift checks for free bag slots before asking GiftBagModule for the gift.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.GiftBagModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.PackModule;
using CProto;
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic;

public class GiftBagItem : MonoBehaviour {

    public UILabel DecLabel;
    public UISprite Icon;

    /// <summary>
    /// Set only through ResetItem. ShowTips, GetGift and CheckEmptyCount all read it, so ResetItem
    /// must first have run with non-null info.
    /// </summary>
    public GiftBagItemInfo Info
    {
        get;
        set;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	public void ResetItem(GiftBagItemInfo info)
    {
        // A null info leaves the previous Info, label and icon unchanged.
        if(info!=null)
        {
            Info = info;
            DecLabel.text = info.GiftDescribe;
            Icon.spriteName = info.ActivitySprite;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

	
	private void ShowTips()
	{
		string strTit = null;
		
		// Appends one line per bag item, showing its count and name. strTit starts as null, and C#
		// string concatenation treats null as empty.
		foreach(OfflineBag obj in Info.BagItems)
		{
			ItemData data=Module<PackObjManager>.Instance.GetItemData((short)obj.m_dwItemID);

            strTit +="\n"+string.Format(Localization.GetString("signin_giftcount"), obj.m_dwNum, data.name);
		}
		
		strTit = "[DAC073]"+ strTit;
		
		// The tip gets this GameObject and the method name GetGift as its button target.
		UITextTip.Instance.ShowText(strTit, Localization.GetString("signin_giftget"), this.gameObject, "GetGift");
	}
	
	private void GetGift()
	{
        if (CheckEmptyCount())
        {
            GiftBagModule.Instance.GetGift(Info.GiftID);
        }
        else
        {
            UIMsgCenter.Notify(Localization.GetString("bag_full"), false);
        }
	}

    /// <summary>
    /// Needs one empty slot per entry in BagItems, not per unit: two entries of any counts need two
    /// free slots.
    /// </summary>
    private bool CheckEmptyCount()
    {
        PackObjContainer objContainer = ItemBag.Instance.Container;
        int bagCount = objContainer.GetEmptyCount();
        int itemCount = Info.BagItems.Length;
        if (bagCount >= itemCount)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
