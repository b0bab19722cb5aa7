/*
 * Shows one worn-equipment slot of a character panel. Reset fills the slot from a PackObject, then
 * decides whether to flash a hammer animation, which happens when usable equipment can be upgraded
 * with a drawing in the bag. Clicks open a tip whose action button routes back to
 * OnCellDoubleClick. That handler either opens the assemble UI with the drawing picked earlier or
 * unequips the item. Both flash effects are coroutines started and stopped by name.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.EquipModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.ItemBagModule;

public class WearEquipCell : IconCell
{
    public UISprite QualityBG;
    public UISprite AssembleBG;

	/// <summary>
	/// True while the hammer animation runs. CharactorView's tutorial check reads it.
	/// </summary>
	private bool _flash;
	public bool Flash
	{
		get
		{
			return _flash;
		}
	}
    /// <summary>
    /// Current hammer frame (1–3) and step direction for the animation. The direction persists
    /// across restarts.
    /// </summary>
    private int _flashIndex;
    private int _flashDirection = 1;
    /// <summary>
    /// When false, the cell disables dragging, the tip action, the double-click handler and the
    /// assemble flash.
    /// </summary>
    private bool _usable = true;

    public PackObject CellObject { get; set; }

    /// <summary>
    /// For an empty slot, slots other than 2 use an indexed placeholder sprite. Slot 2 picks a
    /// weapon background by occupation: 1, 4 or 8 give 1, and 3, 5 or 6 give 2, so occupation 5
    /// gives weapon_bg_2; anything else gives 3. An item whose Pos differs from the slot index is
    /// logged as an error but still shown.
    /// </summary>
    public void Reset(PackObject obj, int ocupation, bool usable = true)
    {
        CellObject = obj;
        _usable = usable;
        if (obj == null)
        {
            if (Index != 2)
            {
                IconSprite.spriteName = "equip_iconbg" + Index;
            }
            else
            {
                int wepType = 0;
                if(ocupation == 1 || ocupation == 4 || ocupation == 8)
                {
                    wepType = 1;
                }
                else if(ocupation == 3 || ocupation == 5 || ocupation == 6)
                {
                    wepType = 2;
                }
                else
                {
                    wepType = 3;
                }
                IconSprite.spriteName = "weapon_bg_" + wepType;
            }
            QualityBG.color = GameDefines.QualityBGColor(0);
        }
        else
        {
            if (obj.Pos != Index)
            {
                Debug.LogError("Error Item Pos.");
            }
            IconSprite.spriteName = PackObjManager.GetItemIcon(obj.Data.iconID);
            QualityBG.color = GameDefines.QualityBGColor(obj.Data.quality);
        }

        // Recomputed on every reset, so the flash follows the new item.
        FlashCell();
    }

    public override bool IsSelectable()
	{
		return (CellObject != null);
	}

	public override bool IsDragable()
	{
		if (_usable)
		{
			return (CellObject != null);
		}
		return false;
	}

    /// <summary>
    /// For equipment, the tip's action is assemble while flashing and unequip otherwise, and both
    /// call OnCellDoubleClick on this object. Unusable cells get a tip without an action, and items
    /// that are not equipment show no tip.
    /// </summary>
    protected override void OnCellClick()
    {
        if (CellObject != null)
        {
            var buddySoldItemInfoText = CellObject.GetTipText();
            if (_flash)
            {
                if (_usable)
                {
                    var equip = CellObject as EquipObj;
                    if (equip != null)
                    {
						UITextTip.Instance.ShowText(buddySoldItemInfoText, Localization.GetString("role_assemble"), gameObject, "OnCellDoubleClick", equip);
                    }
                }
                else
                {
                    var equip = CellObject as EquipObj;
                    if (equip != null)
                    {
                        UITextTip.Instance.ShowText(buddySoldItemInfoText, null, null, null, equip);
                    }
                }
            }
            else
            {
                if (_usable)
                {
                    var equip = CellObject as EquipObj;
                    if (equip != null)
                    {
                        UITextTip.Instance.ShowText(buddySoldItemInfoText, Localization.GetString("role_equipoff"), gameObject, "OnCellDoubleClick", equip);
                    }
                }
                else
                {
                    var equip = CellObject as EquipObj;
                    if (equip != null)
                    {
                        UITextTip.Instance.ShowText(buddySoldItemInfoText, null, null, null, equip);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Steps the frame every 0.1 s as 1,2,3,3,2,1,1,2,3 and so on. Past 3 it clamps to 3 and
    /// reverses, and below 1 it clamps to 1 and reverses, so each end frame shows twice.
    /// </summary>
    System.Collections.IEnumerator FlashAssembleBG()
    {
        _flashIndex = 0;
        while (true)
        {
            _flashIndex += _flashDirection;
            if (_flashDirection == 1 && _flashIndex > 3)
            {
                _flashIndex = 3;
                _flashDirection = -1;
            }
            if (_flashDirection == -1 && _flashIndex < 1)
            {
                _flashIndex = 1;
                _flashDirection = 1;
            }

            AssembleBG.spriteName = "assemble_hammer" + _flashIndex;
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Turning the flash on always restarts the coroutine, so the frame index starts again from 0.
    /// Turning it off hides the hammer sprite.
    /// </summary>
    public void FlashAssembleCell(bool flash)
    {
        if (flash)
        {
            if (!_flash)
            {
                StopCoroutine("FlashAssembleBG");
                _flash = true;
                AssembleBG.enabled = true;
                StartCoroutine("FlashAssembleBG");
            }
            else
            {
                StopCoroutine("FlashAssembleBG");
                AssembleBG.enabled = true;
                StartCoroutine("FlashAssembleBG");
            }
        }
        else
        {
            _flash = false;
            StopCoroutine("FlashAssembleBG");
            AssembleBG.enabled = false;
        }
    }

	/// <summary>
	/// While flashing, hands the equipment and the drawing picked by CheckTimeLimit to
	/// EquipManager, stops the flash and opens the assemble UI. Otherwise it unequips this slot
	/// index for the role centered in CharactorView.
	/// </summary>
	protected override void OnCellDoubleClick()
	{
	    if (_usable)
	    {
	        if (_flash)
	        {
	            var mgr = EquipManager.Instance;
	            mgr.Entrance = EquipManager.EntranceType.CharactorView;
				mgr.CurrentOpenType = EquipAssembleView.OpenType.wearEquip;
                mgr.CurrentDrawing = _drawing;

                var equip = CellObject as EquipObj;
                mgr.Equip = equip;

                FlashAssembleCell(false);
	            MainUI.Instance.ToggleUIBlock("EquipAssemble");
	        }
	        else
	        {
	            if (CellObject != null)
	            {
	                ItemBag.Instance.EquipOff(-1, Index, CharactorView.Instance.GetCurrentRole().RoleDynamicInfo.m_dwRoleID);
	            }
	        }
	    }
	}

    /// <summary>
    /// Alternates between the selected and normal backgrounds every 0.3 s, starting with the
    /// selected one.
    /// </summary>
    System.Collections.IEnumerator FlashCellBG()
    {
        var showNormal = false;
        while (true)
        {
            BGSprite.spriteName = showNormal ? NormalBG : SelectedBG;
            showNormal = !showNormal;
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// Stopping always leaves the normal background.
    /// </summary>
    public void FlashCell(bool flash)
    {
        if (flash)
        {
            StartCoroutine("FlashCellBG");
        }
        else
        {
            StopCoroutine("FlashCellBG");
            BGSprite.spriteName = NormalBG;
        }
    }

    /// <summary>
    /// Flashes only when the slot holds usable equipment that CheckAssembleEnable accepts. During
    /// the assemble tutorial step it also points a prompt at this cell.
    /// </summary>
    void FlashCell()
    {
        if (CellObject != null)
        {
            var tmpEquip = CellObject as EquipObj;
			TeachingManager teach = TeachingManager.Instance;
            if (CheckAssembleEnable(tmpEquip) && _usable)
            {
                FlashAssembleCell(true);
                //Assemble prompt
                if (teach.Prompt == PromptType._assemble)
                {
                    TeachingManager.Instance.showHorizonPrompt(gameObject,150,showMode._right,0,ArrowLocation.noSpecify);
                    teach.setHorizonText(Localization.GetString("teach_assemble_open"));
                    
                }
                
            }
            else
            {
                FlashAssembleCell(false);
            }
        }
        else
        {
            FlashAssembleCell(false);
        }
    }

    /// <summary>
    /// Scratch list of matching drawings and the drawing picked for assembly. Both are rewritten on
    /// each check.
    /// </summary>
    private readonly List<ItemObj> _drawings = new List<ItemObj>();
    private ItemObj _drawing;

    /// <summary>
    /// Collects the bag drawings that pass the level check and whose assemble data has a preID
    /// equal to this equipment's ID. If any match, the result is whether CheckTimeLimit can pick
    /// one. With no equipment or no match it returns false.
    /// </summary>
    private bool CheckAssembleEnable(EquipObj equip)
    {
        _drawings.Clear();
        var enable = false;
        if (equip != null)
        {
            var drawingList = ItemBag.Instance.GetDrawingDict();
            foreach (var entry in drawingList)
            {
                var isSatisfyLevel = EquipManager.Instance.CheckLevel(entry);
                if (isSatisfyLevel && EquipManager.Instance.GetAssembleData(entry.Data.ID) != null &&
                    equip.Data.ID == EquipManager.Instance.GetAssembleData(entry.Data.ID).preID)
                {
                    enable = true;
                    _drawings.Add(entry);
                }
            }
            if (_drawings.Count > 0)
            {
                enable = CheckTimeLimit();
            }
        }

        return enable;
    }

    /// <summary>
    /// Prefers the first drawing with TimeFlag 1 for which CheckItemTime returns false, and falls
    /// back to the first drawing whose TimeFlag is not 1. If every drawing has TimeFlag 1 and fails
    /// that test, _drawing stays null and the slot does not flash.
    /// </summary>
    private bool CheckTimeLimit()
    {
        _drawing = null;
        foreach (var drawing in _drawings)
        {
            if (drawing.TimeFlag == 1 && !ItemBag.Instance.CheckItemTime(drawing))
            {
                _drawing = drawing;
                return true;
            }
        }

        if (_drawing == null)
        {
            foreach (var drawing in _drawings)
            {
                if (drawing.TimeFlag != 1)
                {
                    _drawing = drawing;
                    break;
                }
            }
        }

        return _drawing != null;
    }
}
