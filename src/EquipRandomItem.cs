using UnityEngine;

/// <summary>
/// Script used in the inventory example. Creates a random item and gives it to the target.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	/// <summary>
	/// Equips one random item from the first database on each click.
	/// </summary>
	void OnClick()
	{
		if (equipment == null) return;

		// We can only add an item to an existing database as items are identified by their ID,
		// not by a reference to a specific instance. Let's take the first database.
		// Under normal circumstances you would have a single database -- the master database
		// of the game.
		var items = InvDatabase.list[0].items;
		// An empty list returns early, since Random.Range(0, 0) returns 0 and indexing would fail.
		if (items.Count == 0) return;

		const int rarityCount = 12;

		// Pick a random item from a database and create it
		int randomItemID = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[randomItemID];
		// The list index is what is passed as the item ID here.
		InvGameItem item = new InvGameItem(randomItemID, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, rarityCount);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip this item
		equipment.Equip(item);
	}
}
