/*
 * One slot in a shop grid, built on IconCell, that shows a PackObject and lets the player inspect
 * and buy it. Reset fills the icon, quality background and stack count from the object, or blanks
 * the slot for null; selecting and dragging are allowed only while an object is present. A click
 * builds a coloured tooltip whose content depends on whether the object is equipment, an ItemObj
 * or a gem. The tooltip's buy button calls OnCellDoubleClick, which asks ShopModule for the
 * matching commodity and buys it. CanEquip compares an equipment's occupation code with a given
 * one.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.GameLogic.GameModules.PackModule;

public class ShopCell : IconCell
{
    /// <summary>
    /// The object shown in the slot; null means the slot is empty.
    /// </summary>
    public PackObject CellObject
    {
        get;
        set;
    }
    public UISprite QualityBG;
    public UILabel CountLabel;

    public void Reset(PackObject obj)
    {
        CellObject = obj;
        if (obj == null)
        {
            IconSprite.enabled = false;
            // Empty slots take the background colour for quality 0.
            QualityBG.color = GameDefines.QualityBGColor(0);
            CountLabel.enabled = false;
        }
        else
        {
            // The object's Pos should match this cell's Index; a mismatch is only logged, and the
            // object is still shown.
            if (obj.Pos != Index)
            {
                Debug.LogError("Error Item Pos.");
            }
            IconSprite.enabled = true;
            IconSprite.spriteName = PackObjManager.GetItemIcon(obj.Data.iconID);
            QualityBG.color = GameDefines.QualityBGColor(obj.Data.quality);

            ItemObj item = obj as ItemObj;
            // A count is drawn only for an ItemObj with more than one in the stack; other objects
            // and single items hide the label.
            if (item != null && item.Count > 1)
            {
                CountLabel.text = item.Count.ToString();
                CountLabel.enabled = true;
            }
            else
            {
                CountLabel.enabled = false;
            }
        }
    }

    /// <summary>
    /// Empty slots can be neither selected nor dragged.
    /// </summary>
    public override bool IsSelectable()
    {
        return ( CellObject != null );
    }
    public override bool IsDragable()
    {
        return ( CellObject != null );
    }

    protected override void OnCellClick()
    {
        // The name is coloured by quality, and the text after it opens in CC6600. This base text
        // is kept for equipment and for any object that matches no branch below; the item and gem
        // branches replace it.
        string text = string.Format("[{0}]{1}\n\n[CC6600]"
            , NGUITools.EncodeColor(GameDefines.QualityTextColor(CellObject.Data.quality))
            , CellObject.Data.name);

        if (CellObject is EquipObj)
        {
            EquipObj equip = new EquipObj();
            equip = CellObject as EquipObj;
            // attack
            if (equip.EquipBaseData.attack > 0)
            {
                // Only the first positive stat is shown, checked in the order attack, skill
                // attack, physical defence, magic defence, skill defence, HP, with levelPlus
                // added. For example, attack 0 and physicalDef 30 with levelPlus 5 give the
                // physical defence line with +35.
                text += "\n" + Localization.GetString("tips_attack") + "  +" + ( equip.EquipBaseData.attack
                    + equip.EquipBaseData.levelPlus ).ToString();
            }
            else if (equip.EquipBaseData.skillAttack > 0)
            {
                text += "\n" + Localization.GetString("role_skillAttack") + "  +" + ( equip.EquipBaseData.skillAttack
                    + equip.EquipBaseData.levelPlus ).ToString();
            }
            else if (equip.EquipBaseData.physicalDef > 0)
            {
                text += "\n" + Localization.GetString("role_physicDef") + "  +" + ( equip.EquipBaseData.physicalDef
                    + equip.EquipBaseData.levelPlus ).ToString();
            }
            else if (equip.EquipBaseData.magicDef > 0)
            {
                text += "\n" + Localization.GetString("role_magicDef") + "  +" + ( equip.EquipBaseData.magicDef
                    + equip.EquipBaseData.levelPlus ).ToString();
            }
            else if (equip.EquipBaseData.skillDef > 0)
            {
                text += "\n" + Localization.GetString("role_skillDef") + "  +" + ( equip.EquipBaseData.skillDef
                    + equip.EquipBaseData.levelPlus ).ToString();
            }
            else if (equip.EquipBaseData.HP > 0)
            {
                text += "\n" + Localization.GetString("role_life") + "  +" + ( equip.EquipBaseData.HP
                    + equip.EquipBaseData.levelPlus ).ToString();
            }
            // occupation need
            if (equip.EquipBaseData.ocupation > 0)
            {
                // Codes 1, 2 and 3 each list a fixed set of localized class names; any other
                // positive code prints the heading with nothing after it.
                text += "\n\n[FFFFFF]" + Localization.GetString("tips_ocupation") + "  ";
                text += "[FFFFFF]";
                if (equip.EquipBaseData.ocupation == 1)
                {
                    text += Localization.GetString("ocupation_warrior") + " " + Localization.GetString("ocupation_guard") + " "
                        + Localization.GetString("ocupation_valiant");
                }
                else if (equip.EquipBaseData.ocupation == 2)
                {
                    text += Localization.GetString("ocupation_magician") + " " + Localization.GetString("ocupation_flamen") + " "
                        + Localization.GetString("ocupation_wizard");
                }
                else if (equip.EquipBaseData.ocupation == 3)
                {
                    text += Localization.GetString("ocupation_gunman") + " " + Localization.GetString("ocupation_assassin");
                }
            }
            // Equipment shows its buy price in every shop mode.
            text += "\n\n[FFCC00]" + Localization.GetString("price") + "  "
                + CellObject.Data.buyPrice;
        }
        else if (CellObject is ItemObj)
        {
            ItemObj item = new ItemObj();
            item = CellObject as ItemObj;
            // In the Recollection mode, while a ShopView instance exists, the shown price is the
            // sell price times the stack count; otherwise it is the buy price times the count. For
            // example, sellPrice 20 with Count 3 shows 60.
            if (ShopView.Instance != null
                && ShopModule.Instance.CurrentShopType == (int)ShopMode.Recollection)
            {
                text = string.Format("[{0}]{1}\n\n[CC6600]{2}\n\n[FFCC00]{3} {4}"
                , NGUITools.EncodeColor(GameDefines.QualityTextColor(CellObject.Data.quality))
                , CellObject.Data.name
                , CellObject.Data.description
                , Localization.GetString("price")
                , CellObject.Data.sellPrice * item.Count);
            }
            else
            {
                text = string.Format("[{0}]{1}\n\n[CC6600]{2}\n\n[FFCC00]{3} {4}"
                , NGUITools.EncodeColor(GameDefines.QualityTextColor(CellObject.Data.quality))
                , CellObject.Data.name
                , CellObject.Data.description
                , Localization.GetString("price")
                , CellObject.Data.buyPrice * item.Count);
            } 
        }
        else if (CellObject.Data.type == (byte)PackObject.DetailType.Gem)
        {
            // A gem that is not an ItemObj shows its unit buy price, with no count.
            text = string.Format("[{0}]{1}\n\n[CC6600]{2}\n\n[FFCC00]{3} {4}"
                , NGUITools.EncodeColor(GameDefines.QualityTextColor(CellObject.Data.quality))
                , CellObject.Data.name
                , CellObject.Data.description
                , Localization.GetString("price")
                , CellObject.Data.buyPrice);
        }
        // The tooltip button is labelled with the buy string and calls OnCellDoubleClick on this
        // gameObject by name.
        UITextTip.Instance.ShowText(text,Localization.GetString("shop_buy"), gameObject, "OnCellDoubleClick");
    }

    protected override void OnCellDoubleClick()
    {
        // Purchase path: look up the commodity for this cell's object, then hand it to
        // BuyOperation.
        Commodity commodity = ShopModule.Instance.GetCommodity(CellObject);
        ShopModule.Instance.BuyOperation(commodity);
    }

    /// <summary>
    /// Occupation 0 on the equipment accepts any value. Codes 1, 2 and 3 accept only 1, 4, 8; then
    /// 3, 5, 6; then 2, 7; everything else returns false. For example, code 2 with ocupation 5
    /// returns true, while ocupation 4 returns false.
    /// </summary>
    public bool CanEquip( int ocupation, bool showReson)
    {
        EquipObj equip = new EquipObj();
        if (CellObject is EquipObj)
        {
            equip = CellObject as EquipObj;
        }
        if (equip.EquipBaseData.ocupation == 0)
        {
            return true;
        }
        if( equip.EquipBaseData.ocupation == 1)
        {
            if(ocupation == 1 || ocupation == 4 || ocupation == 8)
            {
                return true;
            }
        }
        if (equip.EquipBaseData.ocupation == 2)
        {
            if (ocupation == 3 || ocupation == 5 || ocupation == 6)
            {
                return true;
            }
        }
        if (equip.EquipBaseData.ocupation == 3)
        {
            if (ocupation == 2 || ocupation == 7)
            {
                return true;
            }
        }
        return false;
    }
}
