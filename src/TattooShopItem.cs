/*
 * Shows one row of the tattoo shop list. ShowItem caches the commodity and writes its
 * quality-colored name, a single stat line, the price and the icon. SelectTattoo keeps one row
 * selected at a time through TattooShopView.SelectedItem: it restyles the old and new rows and
 * sends the new row's item to the shop's detail panel. Clicking a row selects it.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.ShopModule;
using CProto;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;
public class TattooShopItem : MonoBehaviour {

    /// <summary>
    /// Set by ShowItem, and SelectTattoo reads its item for the detail panel.
    /// </summary>
    public Commodity objt
    {
        get;
        set;
    }
    public UILabel Name;
    public UILabel Attribute;
    public UILabel PriceLabel;
    public UISprite moneySprite;
    public UISprite Icon;
    public string NormalBG;
    public string SelectedBG;
    public UISprite BGSprite;
    public UISprite CheckerSprite;
    public void ShowItem(Commodity comm)
    {
        objt = comm;
 
        TattooObj tat = comm.item as TattooObj;
        string message=null;
        // Uses the same stat selection as TattooShopInfo: the first positive growth stat in this
        // order, shown as initial plus growth. Rating stats are scaled by 0.1 and critical value
        // is divided by 100 and shown as a percent. Here the commodity's own item is read rather
        // than a fresh copy.
        if (tat.ExData.physicalAtk>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_physicAttack"), tat.ExData.physicalAtkInit+tat.ExData.physicalAtk);
        }
        else if (tat.ExData.physicalDef>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_physicDef"), tat.ExData.physicalDefInit + tat.ExData.physicalDef);
        }
        else if (tat.ExData.magicAtk>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_magicAttack"), tat.ExData.magicAtkInit + tat.ExData.magicAtk);
        }
        else if (tat.ExData.magicDef>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_magicDef"), tat.ExData.magicDefInit + tat.ExData.magicDef);
        }
        else if (tat.ExData.skillAtk>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_skillAttack"), tat.ExData.skillAtkInit + tat.ExData.skillAtk);
        }
        else if (tat.ExData.skillDef>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_skillDef"), tat.ExData.skillDefInit + tat.ExData.skillDef);
        }
        else if (tat.ExData.HP>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_life"), tat.ExData.HPInit + tat.ExData.HP);
        }
        else if (tat.ExData.initAnger>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_initAnger"), tat.ExData.initAngerInit + tat.ExData.initAnger);
        }
        else if (tat.ExData.critical>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_criHitLev"), (tat.ExData.criticalInit + tat.ExData.critical)*0.1);
        }
        else if (tat.ExData.antiCritical>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_antiCriHitLv"), (tat.ExData.antiCriticalInit + tat.ExData.antiCritical)*0.1);
        }
        else if (tat.ExData.accurate>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_accuateLv"), (tat.ExData.accurateInit + tat.ExData.accurate) * 0.1);
        }
        else if (tat.ExData.miss>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_missLv"),(tat.ExData.missInit + tat.ExData.miss) * 0.1);
        }
        else if (tat.ExData.block>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_blockLv"), (tat.ExData.blockInit + tat.ExData.block) * 0.1);
        }
        else if (tat.ExData.antiBlock>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_antiBlockLv"), (tat.ExData.antiBlockInit + tat.ExData.antiBlock) * 0.1);
        }
        else if (tat.ExData.criticalValue>0)
        {
            message = string.Format("{0} +{1}%\n", Localization.GetString("role_criHitValueLv"), (tat.ExData.criticalValueInit + tat.ExData.criticalValue) / 100);
        }
        else if (tat.ExData.blockValue>0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_blockValue"), tat.ExData.blockValueInit + tat.ExData.blockValue);
        }
        // An NGUI color tag built from the item's quality opens the name, and [-] closes it.
        Name.text = string.Format("[{0}]{1}[-]", NGUITools.EncodeColor(GameDefines.QualityTextColor(comm.item.Data.quality)), comm.item.Data.name);
        Attribute.text = message;
        PriceLabel.text = comm.item.Data.buyPrice.ToString();
        
        // The currency icon is the same for every row.
        moneySprite.spriteName = "icn_soulcoin";


        moneySprite.transform.localScale = new Vector3(37, 37, 0);
        Icon.spriteName = PackObjManager.GetItemIcon(comm.item.Data.iconID);
    }
    /// <summary>
    /// NGUI sends OnClick to the clicked object. Clicking a row that is already selected refreshes
    /// the detail panel again.
    /// </summary>
    void OnClick()
    {
        SelectTattoo(true);
    }
    public void SelectTattoo(bool selected)
    {
        if (selected)
        {
            // The previous row is deselected only if it is a different row, so reselecting this
            // one skips the deselect.
            if (TattooShopView.SelectedItem != null && TattooShopView.SelectedItem != this)
            {
                TattooShopView.SelectedItem.SelectTattoo(false);
            }
            // The static field is the only record of which row is selected, and deselecting does
            // not clear it.
            TattooShopView.SelectedItem = this;
            BGSprite.spriteName = SelectedBG;
            CheckerSprite.enabled = true;
            TattooShopView.Instance.TattooInfo.RefreshTattooInfo(objt.item as PackObject);
        }
        else
        {
            // Deselecting only restyles the row and leaves SelectedItem and the detail panel
            // unchanged.
            BGSprite.spriteName = NormalBG;
            CheckerSprite.enabled = false;
        }
    }
}
