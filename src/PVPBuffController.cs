/*
 * Keeps one PVPBuff child per active buff, then fills each child from the list and from the battle
 * view's BuffLevels at the same index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.Data;

public class PVPBuffController : MonoBehaviour 
{
    public GameObject PVPBuff;

    public void InitialList(List<FightBuffData> list)
    {
        ResetListCount(list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null)
            {
                PVPBuff buff = transform.GetChild(i).GetComponent<PVPBuff>();
                buff.ResetItem(list[i], PVPAGBattleUIView.Instance.BuffLevels[i]);
            }
        }
    }

    /// <summary>
    /// New children are placed 40 units apart starting at x 131, so the second sits at 171. Extras
    /// are removed from the end with DestroyImmediate, which lowers childCount at once; a deferred
    /// Destroy would leave the while loop unable to finish.
    /// </summary>
    private void ResetListCount(int count)
    {
        while (transform.childCount < count)
        {
            GameObject go = NGUITools.AddChild(gameObject, this.PVPBuff);
            go.transform.localPosition = new Vector3(131 + 40 * (transform.childCount - 1), -112, -10);
        }

        while (count < transform.childCount)
        {
            GameObject go = transform.GetChild(transform.childCount - 1).gameObject;
            UnityEngine.Object.DestroyImmediate(go);
        }
    }
}
