/*
 * Keeps exactly one child row per list entry and fills child i from list[i]. Null entries are
 * skipped, so their row keeps whatever it showed before.
 */
using System;
using System.Collections.Generic;
using CProto;
using Assets.Core;
using Assets.GameLogic.GameModules.ActivityBoardModule;
using Assets.GameLogic.Data;
using UnityEngine;

public class ActivityBoardList : MonoBehaviour 
{
    public GameObject ActivityBoardItem;

    public void InitialList(List<ActivityBoardInfo> list)
    {
        ResetListCount(list.Count);

        int index = 0;
        for (int i= 0;i<list.Count;i++)
        {
            if (list[i]== null)
            {
                continue;
            }
            ActivityBoardItem item = transform.GetChild(i).GetComponent<ActivityBoardItem>();
            item.ResetItem(list[i]);
        }
    }
    private void ResetListCount(int count)
    {
        while (transform.childCount < count)
        {
            GameObject t = NGUITools.AddChild(gameObject, ActivityBoardItem);
            // Rows stack 60 units apart from y 190: the first at 190, the second at 130, the third
            // at 70.
            t.transform.localPosition = new Vector3(0, 190 - 60 * (transform.childCount - 1), 0);
        }
        while (count < transform.childCount)
        {
            GameObject go = transform.GetChild(transform.childCount - 1).gameObject;
            // DestroyImmediate drops childCount at once; a deferred Destroy would leave the count
            // unchanged and this loop would never end.
            DestroyImmediate(go);
        }
    }
}
