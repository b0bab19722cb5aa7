/*
 * Fills a ranking list from a top-rank reply and snaps its scroll panel after each drag. Start
 * caches the parent panel, the number of whole rows visible and the row height taken from the
 * prefab's box collider. refreshList adds one row per entry, stacked itemheight apart, and writes
 * the rank, name, level, combat value and trend arrow into named children. clear destroys the
 * rows. OnDragFinished aligns the row nearest the top, or the last row near the end of the list,
 * using a spring.
 */
using UnityEngine;
using System;
using System.Text;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;
using Assets.Core.Network;


public class TopList : MonoBehaviour
{
	public GameObject HeroInfoPrefab;

    private UIDraggablePanel _draggablePanel;
	private int _contentNum = 0;
	/// <summary>
	/// Row height from the prefab collider. It stays 0 if Start finds no box collider or no panel,
	/// and every row then lands at the same position.
	/// </summary>
	float itemheight;
	// Use this for initialization
	void Start()
	{
		if(_draggablePanel == null)
		{
            _draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
            if (_draggablePanel == null)
            {
                enabled = false;
                return;
            }
			_draggablePanel.onDragFinished = OnDragFinished;
			
			
			BoxCollider boxCollider = (HeroInfoPrefab.collider as BoxCollider);
			
			if(boxCollider != null && _draggablePanel.panel != null)
			{
				Vector4 clip = _draggablePanel.panel.clipRange;
                _contentNum = Mathf.FloorToInt(clip.w / boxCollider.size.y);
				itemheight = boxCollider.size.y;
			}
		}
	}
	
	// Update is called once per frame
	void Update(){}	
	
	public void clear()
	{
		int count = this.transform.GetChildCount();
		for (int i = 0; i < count;i++)
		{
			GameObject item = this.transform.GetChild(i).gameObject;
			if(item != null)
			{
				GameObject.Destroy(item);
			}
		}
	}

	/// <summary>
	/// Appends rows without removing earlier ones; TopUI clears the list when its block closes.
	/// </summary>
	public void refreshList(ref CMD_GETTOPRANK_INFOSC topRankInfo)
	{
		for (short i = 0; i < topRankInfo.m_stTopRankInfo_arraylen; i++) 
		{
			GameObject go = GameObject.Instantiate(HeroInfoPrefab) as GameObject;
			if (go != null)
			{
				Transform mTrans = go.transform;

                HeroInfo item = mTrans.GetComponent<HeroInfo>();
                if (item != null && topRankInfo.m_stTopRankInfo[i] != null)
                {    
                    item.Info = topRankInfo.m_stTopRankInfo[i];
                }

                // Rows stack downward by itemheight per index. For example, with a height of 60,
                // entry 3 sits 180 units below the prefab's local position.
                Vector3 pos = mTrans.localPosition + new Vector3(0, -i * itemheight , 0);
				Vector3 scale = mTrans.localScale;
				Quaternion rot = mTrans.localRotation;
				
				mTrans.parent = this.transform;
				mTrans.localPosition = pos;
				mTrans.localScale = scale;
				mTrans.localRotation = rot;
				
				Transform rankTrans = mTrans.FindChild("rank");
				if(rankTrans != null)
				{
					UILabel rank = rankTrans.gameObject.GetComponentInChildren<UILabel>();
					// The rank shown is the 1-based position of the entry in the reply.
					rank.text = (i + 1).ToString();
				}

				
				Transform nameTrans = mTrans.FindChild("name");
				if(nameTrans != null)
				{
					UILabel userName = nameTrans.gameObject.GetComponentInChildren<UILabel>();

					Encoding utf8 = Encoding.UTF8;
					Encoding unicode = Encoding.Unicode;
					
					// An empty name leaves the prefab's label text unchanged. Otherwise the UTF-8
					// bytes are converted to UTF-16 and decoded.
					if(topRankInfo.m_stTopRankInfo[i].m_szName_arraylen > 0)
                	{
                    	byte[] unicodeBytes = Encoding.Convert(utf8,unicode,topRankInfo.m_stTopRankInfo[i].m_szName);
                    	userName.text = Encoding.GetEncoding("unicode").GetString(unicodeBytes);      
                	}
				}
				
				Transform levelTrans = mTrans.FindChild("level");
				if(levelTrans != null)
				{
					UILabel level = levelTrans.gameObject.GetComponentInChildren<UILabel>();
					level.text = topRankInfo.m_stTopRankInfo[i].m_bLevel.ToString();
				}
				
				Transform abilityTrans = mTrans.FindChild("ability");
				if(abilityTrans != null)
				{
					UILabel ability = abilityTrans.gameObject.GetComponentInChildren<UILabel>();
					// A combat value of 0 shows a fixed placeholder string instead of the number.
					if(topRankInfo.m_stTopRankInfo[i].m_dwCombat > 0)
					{
						ability.text = (topRankInfo.m_stTopRankInfo[i].m_dwCombat).ToString();
					}
					else
					{
						ability.text = "??????";
					}
				}
				
				Transform trendTrans = mTrans.FindChild("trend");
				if(trendTrans != null)
				{
					// A negative trend turns the arrow 180 degrees and zero turns it 270. A
					// positive trend keeps the prefab's orientation.
					if(topRankInfo.m_stTopRankInfo[i].m_bTrendency < 0)
					{
						trendTrans.Rotate(new Vector3(0,0,180));
					}
					else if(topRankInfo.m_stTopRankInfo[i].m_bTrendency == 0)
					{
						trendTrans.Rotate(new Vector3(0,0,270));	
					}
				}
			}
		}
	}

    private void OnDragFinished()
    {
        if (_draggablePanel.panel == null || transform.childCount == 0) return;

        Vector4 clip = _draggablePanel.panel.clipRange;
        Transform planeTransform = _draggablePanel.panel.cachedTransform;
        // Puts minPos and maxPos half a row short of the clip edges, so a row's centre there fits
        // exactly inside the view. For example, a 300 clip with 60-high rows gives (300 - 60) / 2
        // = 120.
        float interval = (clip.w - itemheight) / 2;

		Vector3 minLocalPos = planeTransform.localPosition;
        minLocalPos.x += clip.x;
        minLocalPos.y += (clip.y + interval);
        Vector3 minPos = planeTransform.parent.TransformPoint(minLocalPos);

        Vector3 maxLocalPos = planeTransform.localPosition;
        maxLocalPos.x += clip.x;
        maxLocalPos.y += (clip.y - interval);
        Vector3 maxPos = planeTransform.parent.TransformPoint(maxLocalPos);

        Transform closestTrans = null;
        Vector3 springPos = Vector3.zero;
        Transform front = transform.GetChild(0);
        Transform last = transform.GetChild(transform.childCount - 1);
        if (transform.childCount > _contentNum)
        {
            float distance = float.MaxValue;
            springPos = minPos;
            // Before picking the nearest row, the probe point is offset against the remaining
            // momentum, scaled by a tenth of momentumAmount.
            Vector3 position = springPos - _draggablePanel.currentMomentum * (_draggablePanel.momentumAmount * 0.1f);

            int index = 0;
            int count = transform.childCount;
            for (int i = 0; i < count; ++i)
            {
                Transform t = transform.GetChild(i);

                float sqrDist = Vector3.SqrMagnitude(t.position - position);
                if (sqrDist < distance)
                {
                    distance = sqrDist;
                    closestTrans = t;
                    index = i;
                }
            }

            // Near the end of the list, the last row is aligned to the bottom instead. For
            // example, with 10 rows, 4 visible and nearest index 7, 10 - 7 = 3 < 4.
            if (transform.childCount - index < _contentNum)
            {
                closestTrans = last;
                springPos = maxPos;
            }
        }
        else if (transform.childCount > 0)
        {
            // When every row fits, the first row is aligned to the top.
            closestTrans = front;
            springPos = minPos;
        }

        _draggablePanel.currentMomentum = Vector3.zero;

        if (closestTrans != null)
        {
            Vector3 closestLocalPos = planeTransform.InverseTransformPoint(closestTrans.position);
            Vector3 springLocalPos = planeTransform.InverseTransformPoint(springPos);
            Vector3 localPos = closestLocalPos - springLocalPos;
            // Offsets are zeroed on axes the panel does not scroll along.
            if (_draggablePanel.scale.x == 0f) localPos.x = 0f;
            if (_draggablePanel.scale.y == 0f) localPos.y = 0f;
            if (_draggablePanel.scale.z == 0f) localPos.z = 0f;
            SpringPanel.Begin(_draggablePanel.gameObject, planeTransform.localPosition - localPos, 12f);
        }
    }
}
