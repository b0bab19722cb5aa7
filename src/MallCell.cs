/*
 * Shows one pack item as an icon cell. Reset stores the object, sets the icon sprite from the
 * item's icon id and tints the background by its quality. The stored object then decides whether
 * the cell can be selected or dragged.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.BuddyModule;

public class MallCell : IconCell
{
    public PackObject CellObject
    {
        get;
        set;
    }

    public UISprite QualityBG;

    /// <summary>
    /// 设置Reset
    /// </summary>
    /// <param name="obj">Pack.</param>
    public void Reset(PackObject obj)
    {
        CellObject = obj;

        // A null object hides the icon and gives the background the colour for quality 0. The
        // empty cell then reports itself as neither selectable nor draggable.
        if(obj == null)
        {
            IconSprite.enabled = false;
            QualityBG.color = Assets.GameLogic.GameDefines.QualityBGColor(0);
            return;
        }
        else
        {
            IconSprite.enabled = true;
            IconSprite.spriteName = Assets.GameLogic.GameModules.PackModule.PackObjManager.GetItemIcon(obj.Data.iconID);
            QualityBG.color = Assets.GameLogic.GameDefines.QualityBGColor(obj.Data.quality);
        }

       
    }


    public override bool IsSelectable()
    {
        return CellObject != null;
    }

    public override bool IsDragable()
    {
        return CellObject != null;
    }

    protected override void OnCellClick()
    {
    }

    protected override void OnCellDoubleClick()
    {
    }
}
