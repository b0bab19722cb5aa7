/*
 * Builds the applicant list by matching the child count to the list length and filling each
 * child's ApplyForItem in order, skipping null roles.
 */
using UnityEngine;
using System.Collections;
using CProto;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using System.Linq;

public class ApplyForList : MonoBehaviour {

	public GameObject ApplyForItem;
	
	public void InitialList(List<GangRole> list){
		ResetListCount(list.Count);
		int i = 0;
		foreach(GangRole role in ((IEnumerable<GangRole>)list))
		{
			if (role != null) {
				ApplyForItem item = transform.GetChild(i).GetComponent<ApplyForItem>();
				item.ResetItem(role);
				i++;
			}
		}
	}
		
	private void ResetListCount(int count)
	{
		while(transform.childCount < count){
			GameObject item = NGUITools.AddChild(gameObject, this.ApplyForItem);
			// childCount already includes the new item, so the first item sits at y 229, the
			// second at 182, and each one after 47 lower.
			item.transform.localPosition = new Vector3(-141, 229 - 47 * (transform.childCount-1), 0);
		}
		while(count < transform.childCount){
			GameObject item = transform.GetChild(transform.childCount-1).gameObject;
			DestroyImmediate(item);
		}	
	}
}
