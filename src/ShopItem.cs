/*
 * Fills one shop row from a Commodity: a quality-coloured name, a currency label and icon, and the
 * total price, then passes the object to ShopCell. The currency comes from the item's buyCurrency
 * code. When ShopModule.CurrentShopType is 6, the row shows sell prices in the money currency
 * instead.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.Core;
using Assets.GameLogic;

public class ShopItem : MonoBehaviour
{
	public ShopCell ShopCell;
	public UILabel PriceLabel;
	public UILabel Name;
	public UILabel price;
	public PackObject Object { get; set; }
	
	public string NormalBG;
	public string SelectedBG;
	public string DisableBG;
	
	public UISprite BGSprite;
	public UISprite moneySprite;
	
    public void ShowItem(Commodity comm)
    {
        this.Object = comm.item;
		
		// Wraps the name in an NGUI colour tag built from the item quality and closes it with [-].
		Name.text = @"[" + NGUITools.EncodeColor (GameDefines.QualityTextColor (Object.Data.quality)) + "]" + Object.Data.name + @"[-]";
		
		// Codes 1, 2, 3, 5 and 6 each set a label key, a sprite and a scale. Any other code sets
		// nothing, so a reused row keeps the values from its earlier commodity.
		if(Object.Data.buyCurrency == 1)
		{
			PriceLabel.text = Localization.GetString("shop_money");
			moneySprite.spriteName = "icn_money";
			moneySprite.transform.localScale = new Vector3(52,37,0);
		}
		else if(Object.Data.buyCurrency == 3)
		{
			PriceLabel.text = Localization.GetString("shop_gold");
			moneySprite.spriteName = "diamond";
			moneySprite.transform.localScale = new Vector3(32,38,0);
		}
		else if(Object.Data.buyCurrency==2)
		{
			PriceLabel.text = Localization.GetString("shop_feats");
			moneySprite.spriteName = "practics_feats";
			moneySprite.transform.localScale = new Vector3(37,37,0);
		} 
		else if (Object.Data.buyCurrency == 5)
		{
			PriceLabel.text = Localization.GetString("shop_crystal");
			moneySprite.spriteName = "crystal";
			moneySprite.transform.localScale = new Vector3(37,37,0);
		}
        else if (Object.Data.buyCurrency == 6)
		{
			PriceLabel.text = Localization.GetString("armygroup_dadi_short");
			moneySprite.spriteName = "blazon";
			moneySprite.transform.localScale = new Vector3(37,37,0);
		}
		
		// This runs after the currency branch, so in shop type 6 the money label and icon replace
		// whatever that branch set.
		if(ShopModule.Instance.CurrentShopType == 6)
		{
			PriceLabel.text = Localization.GetString("shop_money");
			moneySprite.spriteName = "icn_money";
			moneySprite.transform.localScale = new Vector3(52,37,0);
		}
		// Item objects show the unit price times their count: a buyPrice of 20 with Count 3 shows
		// 60. Other objects show the unit price alone.
		if(Object is ItemObj)
		{
			ItemObj obj =new ItemObj();
			
			obj =Object as ItemObj;
			
			if(ShopModule.Instance.CurrentShopType == 6)
			{
				price.text = (Object.Data.sellPrice * obj.Count).ToString();
			}
			else
			{
				price.text = (Object.Data.buyPrice * obj.Count).ToString();
			}
		}
		else
		{
			if(ShopModule.Instance.CurrentShopType == 6)
			{
				price.text = Object.Data.sellPrice.ToString();
			}
			else
			{
				price.text = Object.Data.buyPrice.ToString();
			}
			
		}
		
		this.ShopCell.Reset (Object);
    }
}
