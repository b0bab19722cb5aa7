/*
 * Rebuilds the shop rows from scratch for each commodity array, choosing the prefab by the current
 * shop type, then fills each child's ShopItem and records its index.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.ShopModule;

public class AGShopList : MonoBehaviour {
	public GameObject ShopItem;
	public GameObject AGShopItem;

	public void InitialList(Commodity[] comms){
		ResetCommCount(comms.GetLength(0));
		int _count = 0;
		foreach (Commodity comm in comms) {
			if(comm != null){
				// Both prefabs must carry a ShopItem component, because every child is read as one
				// here.
				ShopItem item = transform.GetChild(_count).GetComponent<ShopItem>();
				item.ShowItem(comm);
				item.ShopCell.Index = _count;
				_count ++;
			}
		}
	}

	void ResetCommCount(int count){
		// All children are destroyed first, so each call rebuilds the rows with the prefab for the
		// current shop type; shop types other than ARMYGROUP_GOODS and STALL_UPGRADE get no rows.
		while (0 < transform.childCount) {
			GameObject obj = transform.GetChild(transform.childCount-1).gameObject;
			DestroyImmediate(obj);
		}
		if (ShopModule.Instance.CurrentShopType == (int)ItemShop.ARMYGROUP_GOODS) {
			while (transform.childCount < count) {
				GameObject obj = NGUITools.AddChild (gameObject, AGShopItem);
				// Rows step down by 85 from y 0; ResetPosition then scrolls the panel back to its
				// start.
				obj.transform.localPosition = new Vector3(0,-85*(transform.childCount-1), 0);
			}
			UIDraggablePanel scrollPanel = GetComponent<UIDraggablePanel>();
			scrollPanel.ResetPosition();
		} else if (ShopModule.Instance.CurrentShopType == (int)ItemShop.STALL_UPGRADE) {
			while (transform.childCount < count) {
				GameObject obj = NGUITools.AddChild (gameObject, ShopItem);
				obj.transform.localPosition = new Vector3(0,-85*(transform.childCount-1), 0);
			}
			UIDraggablePanel scrollPanel = GetComponent<UIDraggablePanel>();
			scrollPanel.ResetPosition();
		}
	}
}
