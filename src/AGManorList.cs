/*
 * Resizes its children to one AGManorItem per list entry, laid out in a single column.
 */
using UnityEngine;
using System.Collections.Generic;

public class AGManorList : MonoBehaviour {
	public GameObject AGManorItem;

	public void InitialList(List<CProto.GangRole> list){
		ResetListCount(list.Count);
		int _count = 0;
		foreach (CProto.GangRole role in list) {
			if(role != null){
				AGManorItem item = transform.GetChild(_count).GetComponent<AGManorItem>();
				_count ++;
			}
		}
	}
	
	void ResetListCount(int count){
		while (transform.childCount < count) {
			GameObject obj = NGUITools.AddChild (gameObject, AGManorItem);
			// Rows start at x -75, y 225 and step down by 46; for example, the third row sits at y
			// 133.
			obj.transform.localPosition = new Vector3(-75,225-46*(transform.childCount-1), -10);
		}
		while (count < transform.childCount) {
			GameObject obj = transform.GetChild(transform.childCount-1).gameObject;
			DestroyImmediate(obj);
		}
	}
}
