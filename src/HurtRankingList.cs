/*
 * Builds the world-boss damage ranking by resizing its children to the list length. It fills row i
 * with the player's decoded name, damage, ratio and rank i+1, and null entries leave their row as
 * it was.
 */
using UnityEngine;
using CProto;
using System.Text;
using System;

public class HurtRankingList : MonoBehaviour {
	public GameObject HurtRankingItem;
	
	public void InitialList(WorldBossDungeonPlayer[] list, int nSelfRank,uint dwMyDamage, ushort dwRatio)
	{
		this.ResetListCount(list.Length);
		for(int i=0; i< list.Length; i++)
		{
			WorldBossDungeonPlayer data = list[i];
			if(data != null)
			{
				HurtRankingItem rankingItem = transform.GetChild(i).GetComponent<HurtRankingItem>();
				string strName = Encoding.UTF8.GetString(data.m_szName);
				rankingItem.ResetItem( strName, (int)data.m_dwDamage, data.m_wRatio , i+1, false);

			}
		}
	}
	
	
	private void ResetListCount(int count)
	{
		while (transform.childCount<count)
		{
			GameObject go = NGUITools.AddChild(gameObject, this.HurtRankingItem);
			// Rows step 30 units down from y 90, so the third child lands at y 30, all at z -10.
			go.transform.localPosition = new Vector3(0,90-30*(transform.childCount-1),-10);
		}
		
		while(count<transform.childCount)
		{
			GameObject go = transform.GetChild(transform.childCount-1).gameObject;
			UnityEngine.Object.DestroyImmediate(go);
		}
	}
}
