/*
 * Drives one gem slot on the inlay panel, which has three states. A null slot is not yet opened
 * and shows a lock. A slot with an object ID is filled and shows the gem, its attribute bonus and
 * that attribute's maximum. A slot with ID 0 is empty. Clicks and lock changes are passed to
 * EventReceiver by SendMessage (UnlockMosaic, ResetCost, PlaceDiamond), which InlayPanel handles.
 */
using UnityEngine;
using CProto;
using Assets.Core;
using Assets.GameLogic.GameModules.InlayModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.PackModule;

public class InlayItem : MonoBehaviour
{
	public UISprite Diamond;
	public UILabel Desc;
    public UILabel MaxValue;
	public UICheckbox CheckBox;
	public GameObject EventReceiver;
	private MosaicItemObj _item;
	/// <summary>
	/// Localization keys indexed directly by the slot's m_wAttr value, so the order must match the
	/// attribute numbering; index 6 is "role_life".
	/// </summary>
	private string[] _attrs = new string[] {
		"role_physicAttack",
		"role_physicDef",
		"role_magicAttack",
		"role_magicDef",
		"role_skillAttack",                
		"role_skillDef",                
		"role_life",                
		"role_criHitLev",               
		"role_antiCriHitLv",                
		"role_accuateLv",                
		"role_missLv",
		"role_blockLv",
		"role_antiBlockLv",
		"role_criHitValueLv"
	};

	private void OnDiamondClick()
	{
		// An unopened slot asks the receiver to open it. A filled slot asks for confirmation
		// before showing the gem box, and an empty slot shows the gem box directly.
		if (_item == null)
		{
			EventReceiver.SendMessage("UnlockMosaic", gameObject, SendMessageOptions.DontRequireReceiver);
		}
        else if(_item.m_dwObjID > 0)
        {
            UIMsgCenter.MsgBox(Localization.GetString("inlay_replace"), UIMsgBox.ButtonType.YESNO, OnEnsurePlace, null, null, null, null);
        }
        else
        {
            InlayUI.Instance.ShowBox(gameObject);
        }
	}

    private void OnStateChange(bool state)
    {
        if(_item != null)
        {
            // Writes the lock flag straight into the slot object, and the receiver raises or
            // lowers the refine cost by 10.
            _item.m_cLock = (byte)(state ? 1 : 0);
			EventReceiver.SendMessage("ResetCost", state, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Maps an attribute key to the matching maximum field of the refine data; a key not listed
    /// returns 0.
    /// </summary>
    private int GetMaxValueByAttrName(RefineData refineData, string strAttr)
    {
        int iMaxValue = 0;
        if (strAttr == "role_physicAttack")
        {
            iMaxValue = refineData.physicAttackMax;
        }
        else if (strAttr == "role_physicDef")
        {
            iMaxValue = refineData.physicDefMax;
        }
        else if (strAttr == "role_magicAttack")
        {
            iMaxValue = refineData.magicAttackMax;
        }
        else if (strAttr == "role_magicDef")
        {
            iMaxValue = refineData.magicDefMax;
        }
        else if (strAttr == "role_skillAttack")
        {
            iMaxValue = refineData.SkillAttackMax;
        }
        else if (strAttr == "role_skillDef")
        {
            iMaxValue = refineData.skillDefMax;
        }
        else if (strAttr == "role_life")
        {
            iMaxValue = refineData.lifeMax;
        }
        else if (strAttr == "role_criHitLev")
        {
            iMaxValue = refineData.criHitLvMax;
        }
        else if (strAttr == "role_antiCriHitLv")
        {
            iMaxValue = refineData.antiCriHitLvMax;
        }
        else if (strAttr == "role_accuateLv")
        {
            iMaxValue = refineData.accuateLvMax;
        }
        else if (strAttr == "role_missLv")
        {
            iMaxValue = refineData.missLvMax;
        }
        else if (strAttr == "role_blockLv")
        {
            iMaxValue = refineData.blockLvMax;
        }
        else if (strAttr == "role_antiBlockLv")
        {
            iMaxValue = refineData.antiBlockLvMax;
        }
        else if (strAttr == "role_criHitValueLv")
        {
            iMaxValue = refineData.criHitValueLvMax;
        }

        return iMaxValue;
    }
    public void Reset(MosaicItemObj item)
    {
        _item = item;
        if (item != null)
        {
            if (item.m_dwObjID > 0)
            {
                int key = Module<InlayManager>.Instance.GetDataKeyByItemID((int)item.m_dwObjID);
                RefineData refineData = Module<InlayManager>.Instance.GetRefineDataByKey((short)key);
                int iMaxValue = 0;
                // Without refine data, MaxValue keeps whatever text it had before.
                if (refineData != null)
                {
                    iMaxValue = GetMaxValueByAttrName(refineData, _attrs[(int)item.m_wAttr]);
                    MaxValue.text = string.Format(Localization.GetString("inlay_max_attr_value"), iMaxValue);
                }
                // The key from the item ID selects both the icon and the localized gem name.
                Diamond.spriteName = Module<InlayManager>.Instance.GetIconByKey(key, true);
                string s = null;
                s = GetDiamondNameByID(key);
                s += "\n";
                // "[FFFFFF]" is an NGUI colour tag that draws the attribute line in white, after
                // the gem name on the first line.
                s += "[FFFFFF]" + Localization.GetString(_attrs[(int)item.m_wAttr]);
                s += " +" + item.m_wAttrAddValue;
                Desc.text = s;
                CheckBox.isChecked = item.m_cLock == 0 ? false : true;
                Diamond.enabled = true;
                // The lock checkbox is clickable only on filled slots; empty and unopened slots
                // disable its collider and clear the check.
                CheckBox.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                Diamond.enabled = false;
                Desc.text = string.Empty;
                CheckBox.isChecked = false;
                CheckBox.GetComponent<BoxCollider>().enabled = false;
                MaxValue.text = string.Empty;
            }
        }
        else
        {
            Diamond.spriteName = "lock";
            Desc.text = string.Empty;
            MaxValue.text = string.Empty;
            Diamond.enabled = true;
            CheckBox.isChecked = false;
            CheckBox.GetComponent<BoxCollider>().enabled = false;
        }
    }

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnEnsurePlace(UIMsgBox.Result result)
	{
		if (result.ResultID == UIMsgBox.ResultID.YES)
		{
			InlayUI.Instance.ShowBox(gameObject);
		}
	}

	private void OnPlaceHandler(PackObject obj)
	{
		// Both values travel in one object array because SendMessage passes a single argument;
		// InlayPanel.PlaceDiamond unpacks them in this order.
		EventReceiver.SendMessage("PlaceDiamond", new object[] { _item, obj}, SendMessageOptions.DontRequireReceiver);
	}

	private string GetDiamondNameByID(int id)
	{
		string name = null;
		// Keys 2 to 7 map to gem name keys, and any other key leaves name null.
		switch (id)
		{
			case 2:
                name = "diam_green"; //绿色宝石
                break;
			case 3:
                name = "diam_blue"; //蓝色宝石
                break;
			case 4:
                name = "diam_purple"; //紫色宝石
                break;
			case 5:
                name = "diam_gold"; //金色宝石
                break;
			case 6:
                name = "diam_orange"; //橙色宝石
                break;
			case 7:
                name = "diam_red"; //红色宝石
                break;
		}
		return Localization.GetString(name);
	}
}
