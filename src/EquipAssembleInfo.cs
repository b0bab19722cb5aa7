/*
 * Fills an equip comparison panel from two equip objects plus the equip EquipManager currently
 * holds. The first argument supplies the new level and the new stat value. The held equip supplies
 * the old level, the forge levels and the old stat value, while the second argument only supplies
 * the second icon and quality background. Both arguments are kept in properties so the click
 * handlers can show their tip text later.
 */
using System.Text;
using UnityEngine;
using Assets.GameLogic;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.EquipModule;
using Assets.GameLogic.GameModules.PackModule;

public class EquipAssembleInfo : MonoBehaviour
{
    #region Views
    public UILabel EquipUpdateOld;
    public UILabel EquipUpdateNew;
    public UILabel ForgeLevelOld;
    public UILabel ForgeLevelNew;
    public UILabel EquipAttributeName;
    public UILabel EquipAttributeOld;
    public UILabel EquipAttributeNew;
    public UISprite EquipIcon;
    public UISprite QualityBG;
    public UISprite PreEquipIcon;
    public UISprite PreQualityBG;
    #endregion

    /// <summary>
    /// Forge level shown as the new value: the held equip's level minus 5, never below 0.
    /// </summary>
    private int _forgeLevel;
    #region Properties
    /// <summary>
    /// Equip whose tip OnCellClick shows; while null, a click shows nothing.
    /// </summary>
    public EquipObj CellObject
    {
        get;
        set;
    }
    public EquipObj PreCellObject
    {
        get;
        set;
    }
    #endregion


    void Start()
    {
        
    }

    /// <summary>
    /// With a null equip the panel falls back to an empty state. Otherwise preEquip and
    /// EquipManager.Instance.Equip must both be non-null, because their data is read without
    /// checks.
    /// </summary>
    public void RefreshEquipInfo(EquipObj equip,EquipObj preEquip)
    {        
        CellObject = equip;
        PreCellObject = preEquip;
        EquipObj wore = EquipManager.Instance.Equip;
  
        // Empty state: hides both icons, resets both quality backgrounds to the white quality
        // color, blanks the old level, forge and attribute labels, and shows the generic attribute
        // heading.
        if (equip == null)
        {
            EquipIcon.enabled = false;
            PreEquipIcon.enabled = false;
            QualityBG.color = GameDefines.QualityBGColor((int)GameDefines.QualityType.White);
            PreQualityBG.color = GameDefines.QualityBGColor((int)GameDefines.QualityType.White);
            EquipUpdateOld.text = string.Empty;
            EquipAttributeNew.text = string.Empty;
            ForgeLevelOld.text = string.Empty;
            ForgeLevelNew.text = string.Empty;
            EquipAttributeName.text = Localization.GetString("assemble_attribute");
            EquipAttributeOld.text = string.Empty;
            EquipAttributeNew.text = string.Empty;
        }
        else
        {
            EquipIcon.enabled = true;
            EquipIcon.spriteName = PackObjManager.GetItemIcon((int)equip.Data.iconID);
            PreEquipIcon.enabled = true;
            PreEquipIcon.spriteName = PackObjManager.GetItemIcon((int)preEquip.Data.iconID);
            QualityBG.color = GameDefines.QualityBGColor(equip.Data.quality);
            PreQualityBG.color = GameDefines.QualityBGColor(preEquip.Data.quality);
            EquipUpdateNew.text = equip.EquipBaseData.levelPlus.ToString();
            EquipUpdateOld.text = wore.EquipBaseData.levelPlus.ToString();
            _forgeLevel = wore.Level;
            // Example: a held level of 12 shows 12 as old and 7 as new; a level of 3 shows 3 and
            // 0.
            if (_forgeLevel - 5 < 0)
            {
                _forgeLevel = 0;
            }
            else
            {
                _forgeLevel = _forgeLevel - 5;
            }
            ForgeLevelNew.text = _forgeLevel.ToString() ;
            ForgeLevelOld.text = wore.Level.ToString();
            // Only the first positive stat in the order attack, skill attack, physical defense,
            // magic defense, skill defense, HP is compared, so an equip with both attack and HP
            // shows attack. When all six are zero, the attribute labels keep their earlier text.
            if (equip.EquipBaseData.attack > 0)
            {
                EquipAttributeName.text = Localization.GetString("tips_attack");
                EquipAttributeNew.text = equip.EquipBaseData.attack.ToString();
                EquipAttributeOld.text = wore.EquipBaseData.attack.ToString();
            }
            else if (equip.EquipBaseData.skillAttack > 0)
            {
                EquipAttributeName.text = Localization.GetString("role_skillAttack");
                EquipAttributeNew.text = equip.EquipBaseData.skillAttack.ToString();
                EquipAttributeOld.text = wore.EquipBaseData.skillAttack.ToString();
            }
            else if (equip.EquipBaseData.physicalDef > 0)
            {
                EquipAttributeName.text = Localization.GetString("role_physicDef");
                EquipAttributeNew.text = equip.EquipBaseData.physicalDef.ToString();
                EquipAttributeOld.text = wore.EquipBaseData.physicalDef.ToString();
            }
            else if (equip.EquipBaseData.magicDef > 0)
            {
                EquipAttributeName.text = Localization.GetString("role_magicDef");
                EquipAttributeNew.text = equip.EquipBaseData.magicDef.ToString();
                EquipAttributeOld.text = wore.EquipBaseData.magicDef.ToString();
            }
            else if (equip.EquipBaseData.skillDef > 0)
            {
                EquipAttributeName.text = Localization.GetString("role_skillDef");
                EquipAttributeNew.text = equip.EquipBaseData.skillDef.ToString();
                EquipAttributeOld.text = wore.EquipBaseData.skillDef.ToString();
            }
            else if (equip.EquipBaseData.HP > 0)
            {
                EquipAttributeName.text = Localization.GetString("role_life");
                EquipAttributeNew.text = equip.EquipBaseData.HP.ToString();
                EquipAttributeOld.text = wore.EquipBaseData.HP.ToString();
            }
        }
        
    }

    #region Event
    /// <summary>
    /// Shows the tip text of the first equip passed to the last RefreshEquipInfo call.
    /// </summary>
    public void OnCellClick()
    {
        UnityEngine.Debug.Log("!!!!!");
        if (CellObject != null)
        {
            string text = CellObject.GetTipText();
            UITextTip.Instance.ShowText(text);
        }
    }
    /// <summary>
    /// Same as OnCellClick, but for the second equip.
    /// </summary>
    private void OnPreCellClick()
    {
        UnityEngine.Debug.Log("!!!!!");
        if (PreCellObject != null)
        {
            string text = PreCellObject.GetTipText();
            UITextTip.Instance.ShowText(text);
        }
    }
    #endregion
}
