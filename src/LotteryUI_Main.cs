/*
 * Drives the lottery entry screen. Opening it resets LotteryUI_Content.CurrentUI to 0 and
 * refreshes the gold, crystal and key labels. Each of the three place handlers sets CurrentUI to
 * its draw kind and then shows the content block, which reads that value to choose costs, texts
 * and backgrounds. The tip handlers build the same tooltips as the content screen.
 */
using System;
using UnityEngine;

using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.LotteryManager;

using Assets.Core;

public class LotteryUI_Main : MonoBehaviour { 

	public GameObject BtnPlace_Hero;
	public GameObject BtnPlace_Dragon;
	public GameObject BtnPlace_God;

	public UILabel GoldLabel;
	public UILabel CystalLabel;
	public UILabel HeroKeyLabel;
	public UILabel DragonKeyLabel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
			
	}

	public void OnUIToggle(UIBlock ui)
    { 
        if (ui.Opened)
		{
			// Zero marks no draw kind chosen; the content screen's changeBG changes nothing for
			// it.
			LotteryUI_Content.CurrentUI = 0;
			RefreshMoney();
		}
    }
	
	/// <summary>
	/// The three handlers differ only in the CurrentUI value: 1 hero, 2 dragon, 3 god.
	/// </summary>
	private void goToPlaceHero()
	{
		LotteryUI_Content.CurrentUI = 1;
		MainUI.Instance.ShowUIBlock("LotteryUI_Content", true);
		Debug.Log("TEST : goToPlaceHero");
	}
	private void goToPlaceDragon()
	{
		LotteryUI_Content.CurrentUI = 2;
		MainUI.Instance.ShowUIBlock("LotteryUI_Content", true);
		Debug.Log("TEST : goToPlaceDragon");
	}
	private void goToPlaceGod()
	{
		LotteryUI_Content.CurrentUI = 3;
		MainUI.Instance.ShowUIBlock("LotteryUI_Content", true);
		Debug.Log("TEST : goToPlaceGod");
	}


	/// <summary>
	/// Uses the same sources as the content screen: the copper attribute for gold, the gold
	/// attribute for crystal, and bag counts of the two key item ids. Here the key counts are
	/// locals and are not kept.
	/// </summary>
	public void RefreshMoney()
	{
		Player player = Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer();
		
		GoldLabel.text = Assets.Core.Helper.WelnoRio.ShortenNumberString(player.GetAttribute(CProto.CONSTANT.LIFEATT_COPPER));
		CystalLabel.text = Assets.Core.Helper.WelnoRio.ShortenNumberString(player.GetAttribute(CProto.CONSTANT.LIFEATT_GOLD));
		
		PackObjContainer objContainer = Assets.Core.Module<Assets.GameLogic.GameModules.ItemBagModule.ItemBag>.Instance.Container;
		
		int Key_Hero_Num = objContainer.GetSameItemCount((short)Assets.Core.Module<LotteryManager>.Instance.getHeroKeyID());
		HeroKeyLabel.text = System.Convert.ToString(Key_Hero_Num);
		
		int Key_Dragon_Num = objContainer.GetSameItemCount((short)Assets.Core.Module<LotteryManager>.Instance.getDragonKeyID());
		DragonKeyLabel.text = System.Convert.ToString(Key_Dragon_Num);
	}

	
	/// <summary>
	/// Text is built with bracketed colour codes, and the price line always reads 0.
	/// </summary>
	private void OnShowDragonTip()
	{
		string str = "[18AADB]" + Localization.GetString("lottery_key_dragon");
		str += "\n\n[CC6600]" + Localization.GetString("lottery_key_dragon_tip");
		str += "\n\n[FFCC00]" + Localization.GetString("price") + "  0";
		UITextTip.Instance.ShowText(str, null, null, null, null, false, false, false);
	}
	
	private void OnShowHeroTip()
	{
		string str = "[18AADB]" + Localization.GetString("lottery_key_hero");
		str += "\n\n[CC6600]" + Localization.GetString("lottery_key_hero_tip");
		str += "\n\n[FFCC00]" + Localization.GetString("price") + "  0";
		UITextTip.Instance.ShowText(str, null, null, null, null, false, false, false);
	}
	
	private void OnShowGoldTip()
	{
		string str = "[18AADB]" + Localization.GetString("tips_coin");
		UITextTip.Instance.ShowText(str, null, null, null, null, false, false, false);
	}
	
	private void OnShowCrystalTip()
	{
		string str = "[18AADB]" + Localization.GetString("tips_crystal");
		UITextTip.Instance.ShowText(str, null, null, null, null, false, false, false);
	}
}
