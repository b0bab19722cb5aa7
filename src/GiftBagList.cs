/*
 * Keeps one GiftBagItem child for each non-null gift and fills the children in order. Children are
 * created from the GiftBagItem prefab or destroyed until their number matches.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.GiftBagModule;

public class GiftBagList : MonoBehaviour {
    public GameObject GiftBagItem;

	// Use this for initialization
	void Start () {
	
	}
	
	public void InitialList(List<GiftBagItemInfo> list)
    {
        // Only non-null entries are counted, and i advances only when a child is filled, so null
        // gaps get no child and leave no hole.
        ResetGiftCount(list.FindAll(x => x != null).Count);

        int i = 0;
        foreach (var item in list)
        {
            if (item != null)
            {
               GiftBagItem giftItem = this.transform.GetChild(i).GetComponent<GiftBagItem>();
               giftItem.ResetItem(item);
               i++;
            }
        }
    }

    /// <summary>
    /// New children are stacked 71 units apart downward: the third child, added when childCount
    /// reaches 3, sits at y = -142. Surplus children are removed from the end with
    /// DestroyImmediate, so childCount drops inside the loop.
    /// </summary>
    private void ResetGiftCount(int count)
    {
        while (this.transform.childCount < count)
        {
            GameObject go = NGUITools.AddChild(this.gameObject, this.GiftBagItem);
            go.transform.localPosition = new Vector3(0, -71 * (this.transform.childCount-1), 0);
        }

        while (count < this.transform.childCount)
        {
            GameObject go = this.transform.GetChild(this.transform.childCount - 1).gameObject;
            DestroyImmediate(go);
        }
    }
}
