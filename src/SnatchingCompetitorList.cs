/*
 * Rebuilds the competitor list as one prefab instance per SnatchingCompetitorInfo and passes each
 * entry to the matching child's SetInfo. Children are destroyed and recreated on every call rather
 * than reused.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Helper;

using Assets.GameLogic.GameModules.SnatchingModule;

public class SnatchingCompetitorList : MonoBehaviour
{
    public GameObject CompetitorPrefab;

    void Start()
    {
    }

    void Update()
    {
    }

    public void ResetList(List<SnatchingCompetitorInfo> infoList)
    {
        ResetCompetorCnt(infoList.Count);
        for (int i = 0; i < infoList.Count; i ++)
        {
            Transform competitorTransform = transform.GetChild(i);
            SnatchingCompetitor competitor = competitorTransform.GetComponent<SnatchingCompetitor>();
            if (null != competitor)
            {
                competitor.SetInfo(infoList[i]);
            }
        }
    }

    /// <summary>
    /// Destroys every child, then adds prefab instances until count is reached, stacking them 120
    /// units apart downward; childCount already includes the new child, so the first row sits at y
    /// 0 and the third at y -240. DestroyImmediate makes childCount drop at once, which lets the
    /// first loop end.
    /// </summary>
    private void ResetCompetorCnt(int count)
    {
        while (transform.childCount > 0)
        {
            GameObject obj = transform.GetChild(transform.childCount - 1).gameObject;
            GameObject.DestroyImmediate(obj);
        }
        while(transform.childCount < count)
        {
            GameObject obj = NGUITools.AddChild(gameObject, CompetitorPrefab);
            obj.transform.localPosition = new Vector3(0, -12 * 10 * (transform.childCount - 1), 0);
        }
    }

}
