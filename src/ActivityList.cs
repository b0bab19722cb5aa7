/*
 * Keeps one ActItem child per activity and fills each from the list in order. ResetRewardCount
 * first adds or removes children to match the list count, so a child exists for every entry that
 * gets filled.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.ActivityModule;

public class ActivityList : MonoBehaviour
{
	public GameObject ActItemObj;
	// Use this for initialization
	public void InitialList(List<STActivityInfo> list)
	{
		ResetRewardCount(list.Count);
		int i=0;
		
		foreach(STActivityInfo info in list)
		{
			// Null entries are skipped without advancing i, so each non-null entry fills the next
			// child.
			if(info!=null)
			{
				ActItem ai = transform.GetChild(i).GetComponent<ActItem>();
				ai.SetInfo(info);
				i++;
			}
		}

	}
	
	public void ResetRewardCount(int count)
    {
        while (transform.childCount < count)
        {
            GameObject child = NGUITools.AddChild(gameObject, ActItemObj as GameObject);
			// Children alternate between two columns: the 1st and 2nd sit at y 200 (x -118 and x
			// 333), the 3rd and 4th at y 0, and so on.
			if(transform.childCount % 2 != 0)
			{
				child.transform.localPosition = new Vector3(-118, -200*(transform.childCount/2-1), 0);
			}
			else
			{
				child.transform.localPosition = new Vector3(333, -200*(transform.childCount/2-2), 0);
			}
        }
 
        while (count < transform.childCount)
        {
            GameObject child = transform.GetChild(transform.childCount - 1).gameObject;
            // DestroyImmediate lowers childCount at once, which the loop condition needs in order
            // to end.
            DestroyImmediate(child);
        }
		
		UIDraggablePanel dragPanal = gameObject.GetComponent<UIDraggablePanel>();
		dragPanal.ResetPosition();
    }
}
