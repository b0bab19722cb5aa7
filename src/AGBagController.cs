/*
 * Defines a bag icon cell and a drop slot for it. The cell holds a PackObject, is selectable and
 * draggable only while one is set, and shows the object's tip text when clicked. The drop slot
 * finds the AGBagCell on its own GameObject at Start and accepts a dragged cell only when that
 * lookup succeeded and the dragged cell is a different one.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.ArmyGroupModule;

public class AGBagCell : IconCell
{
    public UISprite QualityBG;
    public UILabel CountLabel;
    public PackObject CellObject { get; set; }
    public int Index = 0;

    /// <summary>
    /// Only swaps the held object; QualityBG and CountLabel are left as they are, and passing null
    /// makes the cell neither selectable nor draggable.
    /// </summary>
    public void Reset(PackObject obj)
    {
        CellObject = obj;
    }

    public override bool IsSelectable()
    {
        if (CellObject == null) return false;
        return true;
    }

    public override bool IsDragable()
    {
        if (CellObject == null) return false;
        return true;
    }

    protected override void OnCellClick()
    {
        string content = CellObject.GetTipText();
        // The tip is given this GameObject and the name of OnCellDoubleClick as its target, so
        // that method's name and this string must stay in step.
        UITextTip.Instance.ShowText(content, Localization.GetString("bag_touse"), gameObject, "OnCellDoubleClick");
    }

    protected override void OnCellDoubleClick()
    {
        
        if (CellObject != null && CellObject is ItemObj)
        {
            ItemObj item = CellObject as ItemObj;
            if (item.Count > 1)  
            {        
            }
        }
    }

    public override void ShowDragCursor(bool show)
    {
    }
}

public class AGBagDropSlot : IconDropSlot
{
    private AGBagCell _cell;
    private void Start()
    {
        // _cell stays null when no AGBagCell sits on this object, and CanDropIn then refuses every
        // drop.
        _cell = GetComponent<AGBagCell>();
    }

    protected override bool CanDropIn(IconCell cell)
    {
        bool canDrop = false;
        if (_cell)
        {
            // A cell dropped back onto its own slot is refused.
            canDrop = cell != _cell;
        }
        else
        {
            canDrop = false;
        }
        return canDrop;
    }

    protected override void OnDropedIn(IconCell cell)
    {
        if (_cell && cell is AGBagCell && cell != _cell)
        {
            
        }
    }
}
