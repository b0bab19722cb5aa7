/*
 * Matches the child rows to the map list and fills each one through BiddingItem.ResetItem. It
 * works like ArmyGroupUIList, with rows 45 units apart.
 */
#region Using
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.GameLogic.GameModules.Worldmap;
#endregion

public class BiddingList : MonoBehaviour
{
    public GameObject BiddingItem;

    public void InitialList(List<PVPMapInfo> list)
    {
        ResetGiftCount(list.Count);
        int count = 0;
        foreach (PVPMapInfo data in list)
        {
            if (data != null)
            {
                // Rows are filled in order, and only non-null maps advance the index.
                BiddingItem item = transform.GetChild(count).GetComponent<BiddingItem>();
                item.ResetItem(data);
                count++;
            }
        }
    }

    private void ResetGiftCount(int count)
    {
        while (transform.childCount < count)
        {
            GameObject itemObj = NGUITools.AddChild(gameObject, BiddingItem);
            // The first row sits at y 259, the second at 214, and each further row 45 lower.
            itemObj.transform.localPosition = new Vector3(0, 259 - 45 * (transform.childCount - 1), -2);
        }
        while (count < transform.childCount)
        {
            GameObject itemObj = transform.GetChild(transform.childCount - 1).gameObject;
            // Destroying at once lowers childCount within the loop, which lets the loop end.
            DestroyImmediate(itemObj);
        }
    }
}
