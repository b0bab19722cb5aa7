/*
 * Builds the login reward day list. It first makes the child count equal the list count. Then it
 * fills child index with each non-null BenefitData and gives it day number index+1. Comparing that
 * day with BenefitModule's ToDay picks the row code: 0 for today, 1 for later, 2 for earlier.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GameLogic.Data;

public class LogInRewardList : MonoBehaviour {
	public GameObject LogInRewardItem;
	
	public void InitialList(List<BenefitData> list)
	{
		ResetRewardCount(list.Count);
		int index=0;
		foreach(BenefitData data in list)
		{
			if(data != null)
			{
				LogInRewardItem item =	transform.GetChild(index).GetComponent<LogInRewardItem>();
				item.InitialItem();
				// Days are 1-based; with ToDay 3, day 3 gets 0, day 5 gets 1, and day 1 gets 2.
				int currentDay=index+1;
				int toDay=Assets.Core.Module<Assets.GameLogic.GameModules.BenefitModule.BenefitModule>.Instance.ToDay;;
				if(currentDay==Assets.Core.Module<Assets.GameLogic.GameModules.BenefitModule.BenefitModule>.Instance.ToDay)
				{
					item.ResetItem(data,currentDay,0);
				}
				else if(currentDay>Assets.Core.Module<Assets.GameLogic.GameModules.BenefitModule.BenefitModule>.Instance.ToDay)
				{
					item.ResetItem(data,currentDay,1);
				}
				else
				{
					item.ResetItem(data,currentDay,2);
				}
				index++;
				
			}
		}
		

	}
	/// <summary>
	/// New prefab clones are placed 71 units apart: the new child's index is childCount-1, so the
	/// third child sits at y -142. Extra children are removed from the end with DestroyImmediate,
	/// so childCount drops inside the loop.
	/// </summary>
	private void ResetRewardCount(int count)
	{
		while(transform.childCount<count)
		{
			GameObject temp=NGUITools.AddChild(gameObject,LogInRewardItem);
			temp.transform.localPosition=new Vector3(0,-71*(transform.childCount-1),0);
			
		}
		while(count<transform.childCount)
		{
			GameObject temp=transform.GetChild(transform.childCount-1).gameObject;
			GameObject.DestroyImmediate(temp);
		}
	}
}
