/*
 * Fills one gem line of a tooltip from a MosaicItemObj: icon sprite, a color prefix, the localized
 * attribute name and the bonus value. An item with object id 0 hides the whole line, and a null
 * item changes nothing.
 */
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.InlayModule;
using CProto;
using UnityEngine;

public class TipsDiamondItem : MonoBehaviour
{
    public UISprite Diamond;
    public UILabel Desc;

    /// <summary>
    /// Indexed by m_wAttr; the 14 keys allow values 0 to 13, and any larger value throws.
    /// </summary>
    private string[] _attrs = new string[]
    {
        "role_physicAttack","role_physicDef",
        "role_magicAttack","role_magicDef",
        "role_skillAttack","role_skillDef",
        "role_life",
        "role_criHitLev",
        "role_antiCriHitLv",
        "role_accuateLv",
        "role_missLv",
        "role_blockLv",
        "role_antiBlockLv",
        "role_criHitValueLv",
    } ;

    public void ResetDiamond(MosaicItemObj item)
    {
        if(item != null)
        {
            if(item.m_dwObjID > 0)
            {
                int mosaicDataKey = Assets.Core.Module<InlayManager>.Instance.GetDataKeyByItemID((int) item.m_dwObjID);
                RefineData data = InlayManager.Instance.GetRefineDataByKey((short) mosaicDataKey);
                
                Diamond.spriteName = InlayManager.Instance.GetIconByKey(mosaicDataKey, true);

                string desc = null ;
                // The result is only a color code for data keys 2 to 7 and null otherwise; adding
                // a string to null in C# gives just that string.
                desc = GetDiamondNameByID(mosaicDataKey);
                desc += Localization.GetString(_attrs[item.m_wAttr]) ;
                // Example: m_wAttrAddValue 35 appends " +35".
                desc += " +" + item.m_wAttrAddValue ;
                Desc.text = desc ;
            }
            else
            {
                gameObject.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// Maps data key k in 2..7 to quality colour k - 1, converted to a CSS-style string; other keys
    /// return null.
    /// </summary>
    private string GetDiamondNameByID(int id)
    {
        string color = null;
        switch (id)
        {
            case 2:
                color = WelnoRio.ColorConvertCSS(GameDefines.QualityTextColor(1)) ;
                break;
            case 3:
                color = WelnoRio.ColorConvertCSS(GameDefines.QualityTextColor(2));
                break;
            case 4:
                color = WelnoRio.ColorConvertCSS(GameDefines.QualityTextColor(3));
                break;
            case 5:
                color = WelnoRio.ColorConvertCSS(GameDefines.QualityTextColor(4));
                break;
            case 6:
                color = WelnoRio.ColorConvertCSS(GameDefines.QualityTextColor(5));
                break;
            case 7:
                color = WelnoRio.ColorConvertCSS(GameDefines.QualityTextColor(6));
                break;
            default:
                break;
        }
        return color;
    }
}
