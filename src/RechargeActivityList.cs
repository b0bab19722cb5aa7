/*
 * Keeps exactly one child item per list entry, creating or destroying children until the counts
 * match, then fills the children in order.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.RechargeActivityModule;

public class RechargeActivityList : MonoBehaviour 
{
	public GameObject RechargeActivityItem;
	
	public void InitialList(List<ChargeActivityInfo> list )
	{
		ResetListCount(list.Count);
		int index=0;
		foreach(ChargeActivityInfo info in list)
		{
			// Null entries are skipped without using up a child, so later entries shift up.
			if(info != null)
			{
				RechargeActivityItem item = transform.GetChild(index).GetComponent<RechargeActivityItem>();
				item.ResetItem(info);
				index ++;
			}
		}
	}
	
	private void ResetListCount(int count)
	{
		while(transform.childCount < count)
		{
			GameObject go = NGUITools.AddChild(gameObject, RechargeActivityItem);
			// Children stack 120 units apart from y = 110: the first sits at 110, the second at
			// -10.
			go.transform.localPosition = new Vector3(0, 110 - 120 * (transform.childCount -1), 0);
		}
		while(count < transform.childCount)
		{
			GameObject item = transform.GetChild(transform.childCount - 1).gameObject;
			// DestroyImmediate lowers childCount at once, which is what lets this loop terminate.
			DestroyImmediate(item);
		}
	}
}
