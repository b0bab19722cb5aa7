/*
 * Lays out one AGNameItem per list entry in a two-column grid and passes the leader flag to each.
 */
using UnityEngine;
using System.Collections.Generic;

public class AGNameList : MonoBehaviour {
	public GameObject AGNameItem;

	public void InitialList(List<CProto.GangRole> list, bool isLeader){
		ResetListCount(list.Count);
		int _count = 0;
		foreach (CProto.GangRole role in list) {
			if(role != null){
				AGNameItem item = transform.GetChild(_count).GetComponent<AGNameItem>();
				item.ResetItem(role, isLeader);
				_count ++;
			}
		}
	}
	
	void ResetListCount(int count){
		while (transform.childCount < count) {
			GameObject obj = NGUITools.AddChild (gameObject, AGNameItem);
			// The count already includes the new item: odd counts go to the left column at x -315
			// and even counts to the right at x 153, so items 1 and 2 share y -12 and items 3 and
			// 4 share y -84.
			if (transform.childCount % 2 != 0) {
				obj.transform.localPosition = new Vector3(-315,-12-72*(transform.childCount/2), 0);
			} else {
				obj.transform.localPosition = new Vector3(153,-12-72*(transform.childCount/2-1), 0);
			}
		}
		while (count < transform.childCount) {
			GameObject obj = transform.GetChild(transform.childCount-1).gameObject;
			DestroyImmediate(obj);
		}
	}
}
