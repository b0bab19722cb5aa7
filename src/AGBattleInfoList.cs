/*
 * Shows either the attacker or the defender roster of the battle view as a column of row objects.
 * While enabled, it subscribes to the view's refresh event so each raise rebuilds the rows and
 * refreshes the view, and enabling also runs both once right away. InitialList copies the non-null
 * players into a temporary list. RefreshList then grows or shrinks the children to that count and
 * fills row i with rank i+1.
 */
using UnityEngine;
using System.Collections.Generic;
using CProto;
using System;
using Object = UnityEngine.Object;

public class AGBattleInfoList : MonoBehaviour {
	public GameObject AGBattleInfoItem;
	private List<BattleFieldDungeonPlayer> _tempList = new List<BattleFieldDungeonPlayer>();
	
	void Start () {
	
	}
	
	void OnEnable()
	{
		if(PVPAGBattleUIView.Instance != null)
		{
			PVPAGBattleUIView.Instance.refreshAGBattleListEvent += InitialList;
			PVPAGBattleUIView.Instance.refreshAGBattleListEvent += PVPAGBattleUIView.Instance.RefreshSelf;
			InitialList();
			PVPAGBattleUIView.Instance.RefreshSelf();
		}
	}
	
	
	void OnDisable()
	{
		// Both handlers are removed so a disabled list stops rebuilding on later refreshes.
		PVPAGBattleUIView.Instance.refreshAGBattleListEvent -= InitialList;
		PVPAGBattleUIView.Instance.refreshAGBattleListEvent -= PVPAGBattleUIView.Instance.RefreshSelf;
		_tempList.Clear();
	}
	
	
	void Update()
	{
		
	}
	
	public void InitialList()
	{
		_tempList.Clear();
		if(PVPAGBattleUIView.Instance.IsAttack)
		{
			if(PVPAGBattleUIView.Instance.Attackers != null && PVPAGBattleUIView.Instance.Attackers.Length>0)
				AddList(PVPAGBattleUIView.Instance.Attackers);
		}else
		{
			if(PVPAGBattleUIView.Instance.Defenders != null && PVPAGBattleUIView.Instance.Defenders.Length > 0)
				AddList(PVPAGBattleUIView.Instance.Defenders);
		}
		
		RefreshList();
	}
	
	private void RefreshList()
	{
		ResetListCount(_tempList.Count);
		int count = 0;
		for(int i=0; i<_tempList.Count; i++)
		{
			if(_tempList[i] != null)
			{
				AGBattleInfoItem ag = transform.GetChild(i).GetComponent<AGBattleInfoItem>();
				ag.ResetItem(_tempList[i],i+1);
				count++;
			}
		}
	
	}
	
	private void AddList(BattleFieldDungeonPlayer[] datas)
	{
		for(int i=0;i<datas.Length;i++)
		{
			if(datas[i] != null)
			{
				_tempList.Add(datas[i]);
			}
		}	
	}
	
	
	
	private void ResetListCount(int count)
	{
		while (transform.childCount<count)
		{
			GameObject go = NGUITools.AddChild(gameObject, this.AGBattleInfoItem);
			// Rows stack 70 units apart from y 76: the first child (childCount 1) sits at 76, the
			// second at 6 and the third at -64.
			go.transform.localPosition = new Vector3(130,76-70*(transform.childCount-1));
		}
		
		while(count<transform.childCount)
		{
			GameObject go = transform.GetChild(transform.childCount-1).gameObject;
			// DestroyImmediate drops childCount at once, which lets this loop end; a deferred
			// Destroy would leave the count unchanged.
			UnityEngine.Object.DestroyImmediate(go);
		}
	}
}
