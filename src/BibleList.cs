/*
 * Resizes its children to match the data list, adding BibleItem prefab rows spaced 85 units apart
 * or removing rows from the end, then walks the list to find each row's BibleItem.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GameLogic.Data;

public class BibleList : MonoBehaviour {
    public GameObject BibleItem;

    public void InitialList(List<BibleData> list)
    {
        ResetListCount(list.Count);

        int i = 0;
        foreach (BibleData data in list)
        {
            // A null entry is skipped without advancing i, so later entries look up earlier rows.
            if (data == null)
            {
                continue;
            }
            BibleItem item = transform.GetChild(i).GetComponent<global::BibleItem>();
            i++;
        }
    }
    private void ResetListCount(int count)
    {
        while (transform.childCount<count)
        {
            GameObject item = NGUITools.AddChild(gameObject, this.BibleItem);
            // Rows are placed at y = -85 × index, so the third child lands at -170, with z at -10.
            item.transform.localPosition = new Vector3(0, -85 * (transform.childCount - 1), -10);
        }

        while (count < transform.childCount)
        {
            GameObject item = transform.GetChild(transform.childCount - 1).gameObject;
            // DestroyImmediate lowers childCount straight away. Destroy would defer the removal
            // and this loop would never end.
            DestroyImmediate(item);
        }
    }
}
