/*
 * Shows one pack item as an icon, quality background and stack count, with a tip on click; it
 * can't be selected or dragged.
 */
using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;

public class SimpleItemCell : IconCell
{
    public UISprite QualityBG;
    public UILabel CountLabel;
    public PackObject CellObject { get; set; }

    void Start()
    {
    }

    public override bool IsSelectable()
    {
        return false;
    }

    public override bool IsDragable()
    {
        return false;
    }

    protected override void OnCellClick()
    {
        if (CellObject != null)
        {
            string tips = CellObject.GetTipText();
            UITextTip.Instance.ShowText(tips, null, null, null, null,false,false,false);
        }
    }

    public void Reset(PackObject obj)
    {
        CellObject = obj;
        // Null empties the cell: icon and count hidden, quality colour 0.
        if (obj == null)
        {
            IconSprite.enabled = false;
            QualityBG.color = GameDefines.QualityBGColor(0);
            CountLabel.enabled = false;
        }
        else
        {
            // A position mismatch only logs a warning; the item is still shown.
            if (obj.Pos != Index)
            {
                UnityEngine.Debug.LogWarning("Error Item Pos.");
            }
            IconSprite.enabled = true;
            IconSprite.spriteName = PackObjManager.GetItemIcon(obj.Data.iconID);
            QualityBG.color = GameDefines.QualityBGColor(obj.Data.quality);
            ItemObj itemObj = obj as ItemObj;
            // The count shows only for ItemObj entries with more than one.
            if (itemObj != null && itemObj.Count > 1)
            {
                CountLabel.text = itemObj.Count.ToString();
                CountLabel.enabled = true;
            }
            else
            {
                CountLabel.enabled = false;
            }
        }
    }
}
