/*
 * On click, uses the item the bag returns for type 8, or shows a lack-of-HP notice when there is
 * none.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.Core;

public class HpRecovery : MonoBehaviour {
	/// <summary>
	/// 点击补充hp瓶
	/// </summary>
	void OnClick()
	{
		ItemObj item = Module<ItemBag>.Instance.GetItemByType (8) as ItemObj;
		if(null == item) {
			UIMsgCenter.Notify(Localization.GetString("dungeon_hp_lack"));
			return;
		}
		item.Use ();
	}
}
