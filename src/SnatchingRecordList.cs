/*
 * Rebuilds the record list by recreating one RecordPrefab instance per SnatchingRecordInfo and
 * passing each entry to its SnatchingRecord. It works like the competitor list but uses 80-unit
 * row spacing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Helper;

using Assets.GameLogic.GameModules.SnatchingModule;

public class SnatchingRecordList : MonoBehaviour
{
    public GameObject RecordPrefab;

    void Start()
    {
    }

    void Update()
    {
    }

    public void ResetRecordList(List<SnatchingRecordInfo> recordInfoList)
    {
        ResetRecordCount(recordInfoList.Count);
        // After the reset the child count equals the list count, so index i is valid for both.
        for (int i = 0; i < this.transform.childCount; i ++)
        {
            Transform recordTransform = transform.GetChild(i);
            SnatchingRecord record = recordTransform.GetComponent<SnatchingRecord>();
            if (null != record)
            {
                record.SetRecord(recordInfoList[i]);
            }
        }
    }

    /// <summary>
    /// Clears every child with DestroyImmediate so childCount falls at once, then adds instances
    /// until count is reached; each new row goes 80 units below the last, for example the second
    /// row at y -80.
    /// </summary>
    private void ResetRecordCount(int count)
    {
        while (transform.childCount > 0)
        {
            GameObject obj = transform.GetChild(transform.childCount - 1).gameObject;
            GameObject.DestroyImmediate(obj);
        }
        while(transform.childCount < count)
        {
            GameObject obj = NGUITools.AddChild(gameObject, RecordPrefab);
            obj.transform.localPosition = new Vector3(0, -8 * 10 * (transform.childCount - 1), 0);
        }
    }

}
