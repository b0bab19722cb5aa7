using UnityEngine;

/// <summary>
/// Simple example script of how inventory items can be specified procedurally.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// NOTE: Starting your item ID's at '1' has a strong significance. When you make a live game and change these ID's at a later date, the ID's in the player's save data will not change. You can then use them to determine what mods your players are using.
	/// </summary>

	public int[] itemIDs;

	/// <summary>
	/// Equips each listed ID with a random quality and level. Unknown IDs are logged and skipped.
	/// The component removes itself after this single run, even when the list is empty.
	/// </summary>
	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();

			// Random.Range with ints excludes the upper bound, so quality falls in 0 to 11.
			const int rarityCount = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(itemID);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(itemID, baseItem);
					item.quality = (InvGameItem.Quality)Random.Range(0, rarityCount);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					equipment.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		
		// We don't need this component anymore
		Destroy(this);
	}
}
