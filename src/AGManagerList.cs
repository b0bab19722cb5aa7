/*
 * Keeps one AGManagerItem child per list entry and fills them in list order, adding or destroying
 * children to match the count.
 */
using UnityEngine;
using System.Collections.Generic;

public class AGManagerList : MonoBehaviour {
	public GameObject AGManagerItem;

	public void InitialList(List<CProto.GangRole> list){
		ResetListCount(list.Count);
		int _count = 0;
		foreach (CProto.GangRole role in list) {
			if(role != null){
				AGManagerItem item = transform.GetChild(_count).GetComponent<AGManagerItem>();
				item.ResetItem(role);
				_count ++;
			}
		}
	}

	void ResetListCount(int count){
		while (transform.childCount < count) {
			GameObject obj = NGUITools.AddChild (gameObject, AGManagerItem);
			// childCount already includes the new row, so rows step down by 46 from y 260: the
			// first sits at 260, the second at 214.
			obj.transform.localPosition = new Vector3(0,260-46*(transform.childCount-1), -10);
		}
		while (count < transform.childCount) {
			GameObject obj = transform.GetChild(transform.childCount-1).gameObject;
			// DestroyImmediate detaches the child at once, which lets childCount fall and the loop
			// end.
			DestroyImmediate(obj);
		}
	}
}
