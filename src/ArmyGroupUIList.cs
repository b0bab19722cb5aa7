/*
 * Keeps one ArmyGroupItem child per group. InitialList first makes ResetListCount add or remove
 * children until they match the list length. It then fills the rows in order, telling each one
 * whether the master player already has a group.
 */
#region Using
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;
#endregion

public class ArmyGroupUIList : MonoBehaviour
{
    public GameObject ArmyGroupItem;

    public void InitialList(List<ArmyGroupInfo> list)
    {
        ResetListCount(list.Count);
        Player pPlayer = Module<CharacterManager>.Instance.MasterPlayer();
        int agID = (int)pPlayer.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
        bool inAG = (agID != 0) ? true : false;
        int count = 0;
        foreach (ArmyGroupInfo data in list)
        {
            if (data != null)
            {
                // count only advances for non-null entries, so the filled rows stay packed from
                // the top.
                ArmyGroupItem item = transform.GetChild(count).GetComponent<ArmyGroupItem>();
                item.ResetItem(data, inAG);
                count++;
            }
        }
    }

    public void ResetListCount(int count)
    {
        while (transform.childCount < count)
        {
            GameObject itemObj = NGUITools.AddChild(gameObject, ArmyGroupItem);
            // A row's y comes from its index. The first row (childCount 1) sits at 245, the second
            // at 199, and each further row 46 lower.
            itemObj.transform.localPosition = new Vector3(-140, 245 - 46 * (transform.childCount - 1), -10);
        }
        while (count < transform.childCount)
        {
            GameObject itemObj = transform.GetChild(transform.childCount - 1).gameObject;
            // DestroyImmediate drops childCount at once, which is what lets this loop end. A
            // deferred Destroy would leave the count unchanged within the loop.
            DestroyImmediate(itemObj);
        }
    }
}
