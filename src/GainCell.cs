/*
 * Shows one reward in the auto-battle panel as an icon, a background colored by quality and a
 * count, and shows a tip when clicked. These cells can be neither selected nor dragged.
 */
using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.Worldmap;
public class GainCell : IconCell 
{
	public UISprite QualityBG;
	public UILabel CountLabel;
    public PackObject CellObject { get; set; }
    /// <summary>
    /// A null object blanks the cell to a white quality background and clears CellObject, so
    /// clicking it shows nothing.
    /// </summary>
    public void Reset(PackObject obj)
    {
        CellObject = obj;
        if (obj == null)
        {
            IconSprite.enabled = false;
            QualityBG.color = GameDefines.QualityBGColor((int)GameDefines.QualityType.White);
            CountLabel.enabled = false;
        }
        else
        { 
            IconSprite.enabled = true;
            IconSprite.spriteName = PackObjManager.GetItemIcon(obj.Data.iconID);
            QualityBG.color = GameDefines.QualityBGColor(obj.Data.quality);
            ItemObj itemObj = obj as ItemObj;
            // Stacks above one show their own count. Anything else shows the count WorldmapModule
            // gives for the object's base ID, and the count label is visible in both cases.
            if (itemObj != null && itemObj.Count > 1)
            {
                CountLabel.text = itemObj.Count.ToString();
                CountLabel.enabled = true;
            }
            else 
            {
                int count = WorldmapModule.Instance.GetItemCount((int)obj.BaseID);
                CountLabel.text = count.ToString();
                CountLabel.enabled = true;
            }
        }
    }

    /// <summary>
    /// Blanks the cell the same way as Reset(null) but leaves CellObject unchanged.
    /// </summary>
    public void SetNull()
    {
        IconSprite.enabled = false;
        QualityBG.color = GameDefines.QualityBGColor((int)GameDefines.QualityType.White);
        CountLabel.enabled = false;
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
            string str = CellObject.GetTipText();

            UITextTip.Instance.ShowText(str);
        }
    }
}
