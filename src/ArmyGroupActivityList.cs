/*
 * Lays out guild activity items in two columns inside a draggable panel. It resizes the children
 * to the list length, passes each non-null info to its ActItem, then resets the panel's scroll
 * position.
 */
using UnityEngine;
using System.Collections;
using Assets.GameLogic.GameModules.ActivityModule;
using System.Collections.Generic;
using System.Linq;

public class ArmyGroupActivityList : MonoBehaviour {
	
	public GameObject ActItemObj;
	
	public void InitialList(List<STActivityInfo> list){
		ResetCount(list.Count);
		int i = 0;
		foreach(STActivityInfo info in ((IEnumerable<STActivityInfo>)list))
		{
			if (info != null) {
				ActItem item = transform.GetChild(i).GetComponent<ActItem>();
				item.SetInfo(info);
				i++;
			}
		}
	}
	
	public void ResetCount(int count)
	{
		while(transform.childCount < count){
			GameObject item = NGUITools.AddChild(gameObject, ActItemObj);
			// With childCount n after the add, odd n goes to the left column at x -118 and even n
			// to the right at x 333. Items 1 and 2 share y 200, items 3 and 4 share y 0, and each
			// later row is 200 lower.
			if (transform.childCount % 2 != 0) {
				item.transform.localPosition = new Vector3(-118, -200*((transform.childCount/2)-1),0);
			}
			else{
				item.transform.localPosition = new Vector3(333, -200*((transform.childCount/2)-2),0);
			}
		}
		while(count < transform.childCount){
			GameObject item = transform.GetChild(transform.childCount-1).gameObject;
			DestroyImmediate(item);
		}	
		UIDraggablePanel drag = GetComponent<UIDraggablePanel>();
		drag.ResetPosition();
	}
}
