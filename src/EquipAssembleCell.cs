/*
 * Shows one slot of the assemble view: an icon, a quality background, an owned/needed count, and a
 * map ID for navigating to where the material can be found. Reset binds the slot, or blanks it
 * when the object is null. A single click shows the object's tip text when it is an item, and a
 * double click asks the assemble view to navigate to the material map and marks the manager as
 * navigating.
 */
using UnityEngine;
using Assets.Core;

/// <summary>
/// Drawing图标 没有拖动功能 有点击查看信息功能
/// </summary>
public class EquipAssembleCell : IconCell
{
    public UISprite QualityBG;
    public UILabel CountLabel;

    /// <summary>
    /// A value of -1 turns off double-click navigation for this slot.
    /// </summary>
    public int mapID;

    /// <summary>
    /// Null means the slot is empty; the click handlers and IsSelectable check it.
    /// </summary>
    public Assets.GameLogic.GameModules.PackModule.PackObject CellObject { get; set; }

    public void Reset(Assets.GameLogic.GameModules.PackModule.PackObject obj, int needCout, int ownCount,int mapId)
    {
        CellObject = obj;
        mapID = mapId;
        if (obj == null)
        {
            // An empty slot hides its icon and count and shows the quality-0 background.
            IconSprite.enabled = false;
            QualityBG.color = Assets.GameLogic.GameDefines.QualityBGColor(0);
            CountLabel.enabled = false;
        }
        else
        {
            IconSprite.enabled = true;            
            IconSprite.spriteName = Assets.GameLogic.GameModules.PackModule.PackObjManager.GetItemIcon(obj.Data.iconID);
            QualityBG.color = Assets.GameLogic.GameDefines.QualityBGColor(obj.Data.quality);
            // With 5 owned and 5 needed the label reads "5/5". With 3 owned and 5 needed, an
            // inline colour tag is put in front of "3/5".
            if (ownCount >= needCout)
            {
                CountLabel.text = ownCount + "/" + needCout;
            }
            else
            {
                CountLabel.text = "[ffffff]" + ownCount + "/" + needCout;
            }
            CountLabel.enabled = true;
        }
    }

    /// <summary>
    /// Empty slots cannot be selected.
    /// </summary>
    public override bool IsSelectable()
    {
        return CellObject != null;
    }

    public override bool IsDragable()
    {
        return false;
    }

    protected override void OnCellClick()
    {
        // 显示TextTip
        if (CellObject != null)
        {
            string text = CellObject.GetTipText();
            
            // The tip is shown only when the bound object is an ItemObj, although its text is read
            // for any object.
            Assets.GameLogic.GameModules.PackModule.ItemObj item = CellObject as Assets.GameLogic.GameModules.PackModule.ItemObj;
            if (item != null)
            {
                UITextTip.Instance.ShowText(text);
            }
        }
        Transform trans = UITextTip.Instance.gameObject.transform;
        // Every click moves the tip to z -201, whether or not a tip was shown.
        trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y, -201);
    }

    protected override void OnCellDoubleClick()
    {
        if (CellObject == null)
        {
            return;
        }
        // Empty slots and slots with map ID -1 do nothing on a double click.
        if (mapID == -1)
        {
            return;
        }
        EquipAssembleView view = EquipAssembleView.Instance;
        if (view != null)
        {
            Assets.GameLogic.GameModules.TeachingModule.TeachingManager manager = Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance;
            if (manager.Prompt == Assets.GameLogic.GameModules.TeachingModule.PromptType._assemble)
            {
                //监听是否屏蔽进入下一个界面
                CharactorController.Instance.IsInDialogVirePrompted = true;
            }
            view.NaviToMaterialMap((uint)mapID, IconSprite.spriteName);
            Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.Naving = true;
            // Marks navigation as started from this view and clears NavingToMap.
            Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.NavingToMap = false;
        }

    }
}
