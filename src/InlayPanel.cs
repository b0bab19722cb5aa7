/*
 * Works the refine (cast) panel for the selected equipment. It fills one InlayItem per gem slot,
 * keeps the refine cost up to date as slots are locked, and shows the refine progress with a
 * countdown. It checks the preconditions and sends lock, refine, unlock and place requests through
 * InlayManager. InlayEquipItem.Select calls Reset, and InlayItem reaches the SendMessage targets
 * UnlockMosaic, PlaceDiamond and ResetCost.
 */
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.GameLogic.GameModules.InlayModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.PackModule;
using CProto;
using UnityEngine;

public class InlayPanel : MonoBehaviour
{
	public Transform InlayItemsTran;
	public UISlider ProgressBar;
	public UILabel ProgressLabel;
	public UICheckbox CrystalCheckBox;
	public UICheckbox StoneCheckBox;
	public UILabel CrystalCost;
	public UILabel StoneCost;
	public UISprite CastBtnSprite;
	public UILabel CastBtnLabel;
	
	EquipObj _equip = null;

	/// <summary>
	/// An absolute time on the Time.realtimeSinceStartup clock at which the countdown ends, not a
	/// duration.
	/// </summary>
	float _leftTime;
	bool _displayingLeftTime = false;
	/// <summary>
	/// Refine cost in both crystal and stone: 10 base plus 10 for each locked slot.
	/// </summary>
	int _cost = 10;
	PackObjContainer _container;
    static int s_nRefineStoneId = 2001;
	int _frameCnt = 0;
	
	// Use this for initialization
	void OnEnable()
	{
		// Syncs the progress and cost display with the manager each time the panel becomes
		// visible.
		ResetProcess(Module<InlayManager>.Instance.RefineProcess, Module<InlayManager>.Instance.LeftTime);
		RefreshCost();
	}

	void OnDisable()
	{
	}

	public void Reset(EquipObj equip)
	{
		_equip = equip;

		int emptyCount = 0;
		MosaicItemObj[] items = equip.m_stMosaicItems;
		// Children past the equipment's slot array are reset with null and show as unopened locks.
		for (int i = 0; i < InlayItemsTran.childCount; i++)
		{
			InlayItem item = InlayItemsTran.GetChild(i).GetComponent<InlayItem>();
			if(item != null)
			{
				if (items.Length > i)
				{
					item.Reset(items[i]);
					if (items[i].m_cLock != 0)
					{
						emptyCount++;
					}
				}
				else
				{
					item.Reset(null);
				}
			}
		}
		// Despite its name, emptyCount counts locked slots; with two locked, the cost is 10 + 2 *
		// 10 = 30.
		_cost = 10 + emptyCount * 10;
		RefreshCost();
    }

    public void ResetProcess(float processVal, float leftTime)
    {
		_displayingLeftTime = true;
		ProgressBar.sliderValue = processVal;
        _leftTime = leftTime;
        // Progress above 0.999 counts as full, and the button switches to its perfect-refine text
        // and colours.
        if(processVal > 0.999)
        {
			CastBtnSprite.color = Color.red;
            CastBtnLabel.text = Localization.GetString("inlay_perfectrefine");
            CastBtnLabel.color = new Color(1, 164 / 255f, 57 / 255f);
        }
        else
        {
			CastBtnSprite.color = Color.white;
            CastBtnLabel.text = Localization.GetString("inlay_refine");
            CastBtnLabel.color = new Color(209 / 255f, 209 / 255f, 209 / 255f);
        }
    }

	public void RefreshPanel()
	{
        // Re-reads the equipment at the same position from the selected role's hero or player
        // container so the panel shows fresh slot data; if nothing is found, nothing changes.
        EquipObj equip = Module<PackObjManager>.Instance.GetContainer( 
            InlayUI.Instance.RoleList.SelectedRole() ? PackObjManager.PackType.HERO : PackObjManager.PackType.PLAYER, 
            InlayUI.Instance.RoleList.GetSelectedRoleID(),
            false
        ).GetObject(_equip.Pos) as EquipObj;
		if (equip == null)
		{
			return;
		}
		_equip = equip;
		RefreshEquip(_equip);
    }

	public void RefreshEquip(EquipObj equip)
    {
        if (_equip == equip)
		{
            Reset(equip);
		}
    }

    void EnsureCost(UIMsgBox.Result result)
    {
		if (result.ResultID == UIMsgBox.ResultID.YES)
		{
			// A checked box in the confirmation turns off future cost prompts.
			Module<GameSettingModule>.Instance.InlayHint = !result.Checked;
			SendRefineMsg();
		}
	}
	
    void OnCastDiamond()
    {
        int savedNumber = 0;
        // Counts filled slots; refining requires at least one.
        for (int i = 0; i < _equip.m_stMosaicItems_arraylen; i++ )
        {
            if (_equip.m_stMosaicItems[i].m_dwObjID > 0)
            {
                savedNumber++;
            }
        }

        if (savedNumber == 0)
        {
            UIMsgCenter.MsgBox(Localization.GetString("inlay_nodiam"), UIMsgBox.ButtonType.OK, gameObject, null, null, null, null);
            return;
        }

        int lockedNum = 0;
        for (int i = 0; i < InlayItemsTran.childCount; i++)
        {
            InlayItem item = InlayItemsTran.GetChild(i).GetComponent<InlayItem>();
            if (item != null)
            {
                if (item.CheckBox.isChecked == true)
                {
                    lockedNum++;
                }
            }
        }

        // At least one filled slot must stay unlocked; with 3 filled slots and 3 checked boxes,
        // the refine is refused.
        if (lockedNum >= savedNumber)
        {
            UIMsgCenter.MsgBox(Localization.GetString("inlay_cantlock"), UIMsgBox.ButtonType.OK, gameObject, null, null, null, null);
            return;
        }

		// The stone option checks the bag count of the refine stone against _cost, and the crystal
		// option checks the player's LIFEATT_GOLD attribute.
		if (StoneCheckBox.isChecked)
		{
			PackObjContainer contianer = Module<ItemBag>.Instance.Container;
			int stoneNum = contianer.GetSameItemCount((short)s_nRefineStoneId);
			if (stoneNum < _cost)
			{
				UIMsgCenter.Notify(Localization.GetString("inlay_refine_error"), false);
				return;
			}
		}
		else
		{
			int crystal = (int)Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_GOLD);
			if (crystal < _cost)
			{
                UIMsgCenter.ShowLackCrystal();
				return;
			}
		}

		bool bHint = Module<GameSettingModule>.Instance.InlayHint;
		if (bHint)
		{
			UIMsgCenter.MsgBox(string.Format(Localization.GetString("inlay_cost_hint"), _cost), UIMsgBox.ButtonType.YESNO_CHECK, EnsureCost, null, null, null, null);
		}
		else
		{
			SendRefineMsg();
		}
    }

	void SendRefineMsg()
	{
        // Lock flags are sent before the refine request, so the refine uses the current lock
        // choices.
        Module<InlayManager>.Instance.MosaicLock(InlayUI.Instance.RoleList.GetSelectedRoleID(), InlayUI.Instance.RoleList.SelectedRole(), _equip);
		Module<InlayManager>.Instance.EquipRefine(InlayUI.Instance.RoleList.GetSelectedRoleID(), InlayUI.Instance.RoleList.SelectedRole(), _equip, StoneCheckBox.isChecked);
	}

	void UnlockMosaic()
	{
        // The unlock price grows with the slots already opened: (count + 1) * 20, so 3 open slots
        // cost 80.
        string s = string.Format(Localization.GetString("inlay_unlock"), (_equip.m_stMosaicItems_arraylen + 1) * 20);
        UIMsgCenter.MsgBox(s, UIMsgBox.ButtonType.YESNO, OnUnlockHandler, null, null, null, null);
	}
	
	void PlaceDiamond(object[] paras)
	{
		MosaicItemObj item = paras[0] as MosaicItemObj;
		PackObject packObj = paras[1] as PackObject;
		byte index = 0;
		// Finds the slot index by reference; if no slot matches, index stays 0, and if several
		// match, the last one wins.
		for (byte i = 0; i < _equip.m_stMosaicItems_arraylen; i++)
		{
			if (_equip.m_stMosaicItems[i] == item)
			{
				index = i;
			}
		}

		Module<InlayManager>.Instance.MosaicPlace(InlayUI.Instance.RoleList.GetSelectedRoleID(), _equip.Pos, index, packObj.Pos);
	}
	
	void OnUnlockHandler(UIMsgBox.Result result)
	{
		if (result.ResultID == UIMsgBox.ResultID.YES)
		{
			Module<InlayManager>.Instance.MosaicAvail(InlayUI.Instance.RoleList.GetSelectedRoleID(), InlayUI.Instance.RoleList.SelectedRole(), _equip);
		}
	}

	void OnProgressClick()
	{
		UITextTip.Instance.ShowText(Localization.GetString("inlay_refine_tip"));
    }

	void ResetCost(bool increase)
	{
		// Called by InlayItem when a lock box changes: checking adds 10, and unchecking subtracts
		// 10 with a floor of 10.
		if (increase)
		{
			_cost += 10;
		}
		else
		{
			_cost -= 10;
			if (_cost < 10)
			{
				_cost = 10;
			}
		}

		RefreshCost();
	}

	void RefreshCost()
	{
		CrystalCost.text = Localization.GetString("inlay_cost") + _cost;
		StoneCost.text = Localization.GetString("inlay_cost") + _cost;
	}

	void OnMsgBoxResult(UIMsgBox.Result result)
	{
	}

	// Update is called once per frame
	void Update()
	{
		// Updates the countdown text only every fifth frame. The shown seconds are truncated, so
		// 59.5 remaining shows as 59.
		if ((++_frameCnt) % 5 == 0)
		{
			float cur = Time.realtimeSinceStartup;
			if (_leftTime - cur > 0)
			{
				ProgressLabel.text = Localization.GetString("inlay_emptytime") + WelnoRio.Time2String((int)(_leftTime - cur));
			}
			else if (_displayingLeftTime)
			{
				_displayingLeftTime = false;
				ProgressLabel.text = string.Empty;
			}
			_frameCnt = 0;
		}
	}
}
