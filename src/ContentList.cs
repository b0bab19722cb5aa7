/*
 * Rebuilds the detail list from scratch: every old block is destroyed, one new block is created
 * per entry, and blocks are stacked downward from y 225. Each block is placed at the running top,
 * which then drops by the height the block reports, and the spring panel is aimed back at the
 * origin to reset scrolling.
 */
using CProto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ContentList : MonoBehaviour
{
    public GameObject ContentItem;
    public SpringPanel Spring;
    private float High = 225; 
    public void InitialList(List<ActivityBoardBlock> list)
    {
        // The running top is reset on every call so that stacking restarts.
        High = 225; 
        ResetListCount(list.Count);

        int index = 0;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null)
            {
                // A null entry leaves its new block unplaced and takes no space in the stack.
                continue;
            }
            ContentItem item = transform.GetChild(i).GetComponent<ContentItem>();
            item.ResetItem(list[i], i);
            transform.GetChild(i).localPosition = new Vector3(-100, High, 0);
            // For example, a first block at 225 that reports 120 puts the next block at 105.
            High = High - item.CalculateHigh();
        }
    }
    private void ResetListCount(int count)
    {
        while (0 < transform.childCount)
        {
            GameObject go = transform.GetChild(transform.childCount - 1).gameObject;
            // DestroyImmediate is needed so that childCount shrinks inside the loop.
            DestroyImmediate(go);
        }
        while (transform.childCount < count)
        {
            GameObject t = NGUITools.AddChild(gameObject, ContentItem);
        }

        Spring.target = new Vector3(0, 0, 0);
        Spring.enabled = true;
    }
}
