/*
 * Builds the arena PK record list under a draggable panel and snaps the panel after each drag.
 * Start finds the parent UIDraggablePanel, hooks OnDragFinished and works out how many rows fit in
 * the clip height; if no panel is found, the component disables itself. updateRecord clears the
 * old rows, then creates one prefab row per history entry, storing the entry's replay UUID on the
 * row's Record component and filling in a win or loss sprite and sentence. refreshList adds five
 * placeholder rows. Checking a row's checkbox calls onCheckRecord, which sends a lookup request
 * carrying that row's UUID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using CProto;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.GameModules.ArenaModule;


public class RecordList : MonoBehaviour
{
	public GameObject recordPrefab;
	public GameObject host;
	/// <summary>
	/// Holds the history entries from the latest updateRecord; clear empties it along with the
	/// rows.
	/// </summary>
	List<ArenaPKRet> arenaPKRecord = new List<ArenaPKRet>();
	private UIDraggablePanel _draggablePanel;
	private int _contentNum = 0;
	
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
			
			
			BoxCollider boxCollider = (recordPrefab.collider as BoxCollider);
			
			if(boxCollider != null && _draggablePanel.panel != null)
			{
				Vector4 clip = _draggablePanel.panel.clipRange;
                // Number of whole rows visible in the clip. For example, a 300-high clip with
                // 58-high colliders gives FloorToInt(5.17) = 5.
                _contentNum = Mathf.FloorToInt(clip.w / boxCollider.size.y);
			}
		}
	}
	
	// Update is called once per frame
	void Update(){}
	
	public void clear()
	{
		arenaPKRecord.Clear();
		int count = gameObject.transform.GetChildCount();
		for (int i = 0; i < count;i++)
		{
			Transform item = gameObject.transform.GetChild(i);
			if(item != null)
			{
				// Unity's Destroy takes effect after the frame, so GetChild(i) still sees every
				// child while this loop runs.
				GameObject.Destroy(item.gameObject);
			}
		}
	}

	public void refreshList()
	{
		for (int i = 0; i < 5; i++)
		{
			GameObject go = GameObject.Instantiate(recordPrefab) as GameObject;
			if (go != null)
			{
				Transform mTrans = go.transform;
				// Position, scale and rotation are read before reparenting and written back
				// afterwards, so each row keeps the prefab's local values. Each row is shifted
				// down by 58 units per index here, and by 60 in updateRecord.
				Vector3 pos = mTrans.localPosition + new Vector3(0,  -i * 58, 0);
				Vector3 scale = mTrans.localScale;
				Quaternion rot = mTrans.localRotation;
				
				mTrans.parent = this.transform;
				mTrans.localPosition = pos;
				mTrans.localScale = scale;
				mTrans.localRotation = rot;
				
				UICheckbox checkBox = go.GetComponentInChildren<UICheckbox>();
				if(checkBox != null)
				{
					// Sharing this transform as the radio root makes the rows' checkboxes mutually
					// exclusive.
					checkBox.radioButtonRoot = this.transform;
					checkBox.eventReceiver = base.gameObject;
					// Placeholder rows get no handler name, unlike the rows built in updateRecord.
					checkBox.functionName = string.Empty;
				}
			}
		}
	}
	
	public void updateRecord(CMD_GETMYARENA_INFOSC myArenaInfo)
	{
		clear();

		// One row per entry up to m_PKHistory_arraylen. Rows are placed at 0, -60, -120 and so on
		// below the prefab's own local position.
		for (int i = 0; i < myArenaInfo.m_PKHistory_arraylen; i++) 
		{
			ArenaPKRet arenaPK = myArenaInfo.m_PKHistory[i];
			arenaPKRecord.Add(arenaPK);
			
			GameObject go = GameObject.Instantiate(recordPrefab) as GameObject;
			if (go != null)
			{
				Transform mTrans = go.transform;
				Vector3 pos = mTrans.localPosition + new Vector3(0, -i * 60, 0);
				Vector3 scale = mTrans.localScale;
				Quaternion rot = mTrans.localRotation;
				
				mTrans.parent = this.transform;
				mTrans.localPosition = pos;
				mTrans.localScale = scale;
				mTrans.localRotation = rot;
				
				Record record = go.GetComponent<Record>();
				if(record != null)
				{
					record.setRecordUUID(ref arenaPK.m_szReplayUUID,arenaPK.m_szReplayUUID_arraylen);
				}
				
				UICheckbox checkBox = go.GetComponentInChildren<UICheckbox>();
				if(checkBox != null)
				{
					checkBox.radioButtonRoot = this.transform;
					checkBox.eventReceiver = base.gameObject;
					// The checkbox reports to this list object through onCheckRecord by name, so
					// renaming that method breaks row selection.
					checkBox.functionName = "onCheckRecord";
				}
				
				GameObject kindObj = go.transform.FindChild("image").gameObject;
				
				UISprite kind = kindObj.GetComponent<UISprite>();
				
				UILabel text = go.GetComponentInChildren<UILabel>();
				if(text != null)
				{
					Encoding unicode = Encoding.Unicode;
					Encoding utf8 = Encoding.UTF8;
				    // The rival name bytes are read as UTF-8 and converted to UTF-16 before being
				    // turned into a string.
				    byte[] data = Encoding.Convert(utf8,unicode,arenaPK.m_szRivalName);
				    string name = Encoding.GetEncoding("unicode").GetString(data);
					string sentence = "";
					
					DateTime now = new DateTime(1970, 1, 1, 0, 0, 0, 0);
		       		DateTime pktime = now.AddSeconds(arenaPK.m_dwPKTime);
		       		DateTime timenow = pktime.ToLocalTime();

					
					// Win or loss picks the sprite, and attacker or defender then picks one of
					// four localized sentences, each taking the rival name as its first argument.
					if(1 == arenaPK.m_bIsWin)
					{	
						kind.spriteName = "win";
						if(1 == arenaPK.m_bIsAttacker)
						{
							sentence = string.Format(Localization.GetString("arena_recordwin"), name);	
						}
						else
						{
							sentence = string.Format(Localization.GetString("arena_recorddefendwin"),name);
						}
					}
					else
					{
						kind.spriteName = "lost";
                        if (1 == arenaPK.m_bIsAttacker)
						{
							sentence = string.Format(Localization.GetString("arena_recordlost"), name);
						}
						else
						{
							sentence = string.Format(Localization.GetString("arena_recorddefendlost"), name);
						}					
					}
					
					text.text = sentence;
				}
			}
		}
	}
	
	protected void onCheckRecord(bool isChecked)
	{
		// Unchecking a row also calls this; only the newly checked row sends a request.
		if(!isChecked)
		{
			return;
		}
		
		GameObject go = UICheckbox.current.gameObject;
		if (go != null)
		{
			Record record = go.GetComponent<Record>();
			if(record != null)
			{
				CMD_ARENA_LOOKUP_RECORDCS req = new CMD_ARENA_LOOKUP_RECORDCS();
				req.Cmd = (ushort)(ARENA_MSG.MSG_ARENA_LOOKUP_RECORD_CS);
				// The UUID is copied back out of the Record component on the checkbox's GameObject
				// into the request.
				record.getRecordUUID(ref req.m_RecordUUID,ref req.m_RecordUUID_arraylen);
				
				GameOnlineManager.MainConnection.SendMsg(req);
			}
		}
	}

    /// <summary>
    /// Snaps the list after a drag so that a row lines up with the top of the visible area. minPos
    /// and maxPos sit interval above and below the clip centre, where interval is the clip height
    /// per visible row times half the visible rows, rounded down. For example, a 300 clip with
    /// _contentNum 5 gives 60 * 2 = 120.
    /// </summary>
    private void OnDragFinished()
    {
        if (_draggablePanel.panel == null || transform.childCount == 0) return;

        Vector4 clip = _draggablePanel.panel.clipRange;
        Transform planeTransform = _draggablePanel.panel.cachedTransform;
        float interval = clip.w / _contentNum * Mathf.FloorToInt(_contentNum / 2f);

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
            // Before searching for the nearest row, the probe point is offset against the
            // remaining momentum, scaled by a tenth of momentumAmount.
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

            // If fewer than _contentNum rows remain from the nearest one onward, the last row is
            // aligned to maxPos instead. For example, with 8 rows, 5 visible and nearest index 4,
            // 8 - 4 = 4 < 5.
            if (transform.childCount - index < _contentNum)
            {
                closestTrans = last;
                springPos = maxPos;
            }
        }
        else if (transform.childCount > 0)
        {
            closestTrans = front;
            springPos = minPos;
        }

        // Momentum is cleared so that it does not keep moving the panel once the spring starts.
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
            localPos.y += 40f;
            // The panel springs by the gap between the chosen row and the target point, with
            // strength 12.
            SpringPanel.Begin(_draggablePanel.gameObject, planeTransform.localPosition - localPos, 12f);
        }
    }
}
