/*
 * Reward icon cell. Reset shows an item's icon, quality-coloured background and count, or a hidden
 * lock icon on a white-quality background when given null. Clicking a filled cell shows the item's
 * tip text; the cell is selectable only while it holds an item and is never draggable.
 */
using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;
using UnityEngine;

public class ContentCell : IconCell
{
    public PackObject CellObject { get; set; }
    public UISprite QualityBG;
    public UILabel CountLabel;

    public void Reset(PackObject obj, int count)
    {
        CellObject = obj;
        if (obj == null)
        {
            // The count label is not touched here, so it keeps any previous count.
            IconSprite.enabled = false;
            IconSprite.spriteName = "icon_lock";
            QualityBG.color = GameDefines.QualityBGColor((int)GameDefines.QualityType.White);

        }
        else
        {
            IconSprite.enabled = true;
            IconSprite.spriteName = PackObjManager.GetItemIcon(obj.Data.iconID);
            QualityBG.color = GameDefines.QualityBGColor((int)obj.Data.quality);
            // The count is passed in separately and is not read from the object.
            CountLabel.text = count.ToString();
        }
    }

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
        if (CellObject != null)
        {
            string strText = CellObject.GetTipText();
            UITextTip.Instance.ShowText(strText, null, null, null, null, false, false, false);
        }
        // The z change is applied even when the cell is empty and no tip was shown.
        Transform tran = UITextTip.Instance.gameObject.transform;
        tran.localPosition = new Vector3(tran.localPosition.x, tran.localPosition.y, -201);//防止被挡住
    }
    protected override void OnCellDoubleClick()
    {


    }
}
