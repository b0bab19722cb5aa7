/*
 * Displays one damage-ranking row. Every frame, it enables its box collider only while its local
 * position lies inside the parent panel's clip rectangle, so rows scrolled out of view stop taking
 * input.
 */
using UnityEngine;
using System;

public class HurtRankingItem : MonoBehaviour {
	public UILabel Name;
	public UILabel Rank;
	public UILabel Hurt;
	public UILabel HurtPer;
	
	private Vector3 vhalfsize;
	
	private UIPanel uipanel;
	private BoxCollider boxCollider ;
	
	
	// Use this for initialization
	void Start () {
		boxCollider = gameObject.collider as BoxCollider;
		vhalfsize = boxCollider.size/2;
		uipanel = this.transform.parent.gameObject.GetComponent<UIPanel>();
		
	}
	
	public void ResetItem(string strName, int damage ,ushort dwRatio, int nRank, bool bSelf)
	{
		Name.text = strName;
		Rank.text = nRank.ToString();
		if(damage > 10000)
		{
			// Above 10000, damage is shown in ten-thousands with one truncated decimal: 123456 /
			// 1000 = 123, then 12.3.
			int tenthousand = damage /1000;
			float tendepict = tenthousand/10f;
			Hurt.text = tendepict.ToString()+Localization.GetString("pvpwb_tenthousand");
		}else
		{
			Hurt.text = damage.ToString();
		}
		
		// Divided by 100 before the percent sign: 1234 shows 12.34%.
		float strRatio = dwRatio / 100.0f;
		HurtPer.text = strRatio.ToString()+"%";
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 size = new Vector2(uipanel.clipRange.z,uipanel.clipRange.w);
		Vector2 pos;
		// clipRange holds center x,y and size z,w; subtracting half the size gives the lower-left
		// corner that Rect expects.
		pos.x = uipanel.clipRange.x - size.x/2;
		pos.y = uipanel.clipRange.y - size.y/2;
		Rect rect = new Rect(pos.x, pos.y, size.x , size.y);
		if(rect.Contains(new Vector2(this.transform.localPosition.x,this.transform.localPosition.y)))
		{
			boxCollider.enabled = true;
		}else
		{
			boxCollider.enabled = false;
		}
		
	}
}
