/*
 * Builds and scrolls a vertical list of quest rows inside an NGUI draggable panel. Start finds the
 * panel, hooks OnDragFinished, and takes the row height and visible row count from the item
 * prefab's box collider. refreshQuestList then creates one row per host quest that has quest data,
 * stacks the rows by that height and links each row back to the host. After a drag, the panel
 * springs so that a row lines up with a snap point.
 */
using UnityEngine;
using Assets.GameLogic.Data;
using CProto;
using Assets.Core;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.TeachingModule;

public class AcceptableList : MonoBehaviour {
	
	public GameObject questItem;
	public GameObject Host;

    UIDraggablePanel _draggablePanel;
    /// <summary>
    /// Whole rows that fit in the panel's clip height. It sets the snap offset and decides whether
    /// nearest-row snapping is used.
    /// </summary>
    int _contentNum;
    /// <summary>
    /// Row height from the prefab collider, used for row spacing and the half-row adjustment when
    /// snapping.
    /// </summary>
    float itemheight;
	// Use this for initialization
	void Start () {
        if (_draggablePanel == null)
        {
            _draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);

            if (_draggablePanel == null)
            {
                // Without an enclosing draggable panel the component disables itself and never
                // hooks drag snapping.
                enabled = false;
                return;
            }

            _draggablePanel.onDragFinished = OnDragFinished;

            BoxCollider collider = questItem.collider as BoxCollider;
            if (collider != null && _draggablePanel.panel != null)
            {
                Vector4 pRange = _draggablePanel.panel.clipRange;
                // For example, a clip height of 300 and a collider height of 60 give 5 visible
                // rows; without a collider or panel both values keep their defaults.
                _contentNum = Mathf.FloorToInt(pRange.w / collider.size.y);
                itemheight = collider.size.y;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	}

    /**
     * 按内容平滑滚动
     * 取拖动后滚动条的中心点与上下方向上最近的item比较,最近的item滚动到滚动条中心
     */
    void OnDragFinished()
    {
        if (!_draggablePanel.panel || transform.childCount == 0)
        {
            return;
        }

        Vector4 pRange = _draggablePanel.panel.clipRange;
        Transform t = _draggablePanel.panel.cachedTransform;
        // Distance from the clip centre to row floor(n/2): for a clip height of 300 and 5 rows,
        // 300/5*2 = 120.
        float offset = pRange.w / _contentNum * (Mathf.FloorToInt(_contentNum / 2));

        Vector3 pos = t.localPosition;
        pos.x += pRange.x;
        pos.y += pRange.y + offset;
        // pos and last are world points offset above and below the clip centre, the snap targets
        // for the start and the end of the list.
        pos = t.parent.TransformPoint(pos);

        Vector3 last = t.localPosition;
        last.x += pRange.x;
        last.y += pRange.y - offset;
        last = t.parent.TransformPoint(last);

        Transform closest = null;
        Vector3 dest = new Vector3();
        Transform first = transform.GetChild(0);
        Transform last1 = transform.GetChild(transform.childCount - 1);

        if (transform.childCount > _contentNum)
        {
            float min = float.MaxValue;
            dest = pos;
            // The search point is shifted by the remaining momentum, scaled by a tenth of
            // momentumAmount, so the drag's motion affects which row is nearest.
            Vector3 center = dest - _draggablePanel.currentMomentum * (_draggablePanel.momentumAmount * 0.1f);

            int index = 0;
            for (int i = 0, imax = transform.childCount; i < imax; ++i)
            {
                Transform child = transform.GetChild(i);
                float sqrDist = Vector3.SqrMagnitude(child.position - center);
                if (sqrDist < min)
                {
                    min = sqrDist;
                    closest = child;
                    index = i;
                }
            }

            // If fewer than _contentNum rows remain from the nearest one, the last row is aligned
            // to the lower point so the list stops at its end; for example, 10 rows, 5 visible and
            // nearest index 7 give 3 < 5.
            if (transform.childCount - index < _contentNum)
            {
                closest = last1;
                dest = last;
            }
        }
        else if (transform.childCount > 0)
        {
            // When every row fits in the panel, the first row goes to the upper point.
            closest = first;
            dest = pos;
        }

        _draggablePanel.currentMomentum = Vector3.zero;
        if (closest != null)
        {
            Vector3 b = t.InverseTransformPoint(closest.position);
            Vector3 e = t.InverseTransformPoint(dest);
            Vector3 diff = b - e;

            // Axes the panel does not scroll on (scale 0) are zeroed so the spring moves only
            // along the scroll direction.
            if (_draggablePanel.scale.x == 0f) diff.x = 0f;
            if (_draggablePanel.scale.y == 0f) diff.y = 0f;
            if (_draggablePanel.scale.z == 0f) diff.z = 0f;
			
			diff.y += itemheight/2;
			
			// Springs from the current local position minus the correction, at strength 12.
			SpringPanel.Begin(_draggablePanel.gameObject, t.localPosition - diff, 12f);
        }
    }

    public void refreshQuestList()
    {
        InteractiveUI hostInfo = Host.GetComponent<InteractiveUI>();

        // Row i is placed i row heights below the prefab's position, and i advances even for
        // quests without data, so skipped quests leave empty slots.
        for (byte i = 0; i < hostInfo.questInfoList.Count; i++)
        {
            SimpleQuestInfo questInfo = hostInfo.questInfoList[i];
            QuestData questData = Module<QuestDataManager>.Instance.GetQuestData((short)questInfo.m_dwQuestID);
            
            if (questData != null)
            {
                GameObject curItem = GameObject.Instantiate(questItem) as GameObject;

                if (curItem != null)
                {
                    Transform curTransform = curItem.transform;
                    Vector3 localPos = curTransform.localPosition + new Vector3(0, -i * itemheight, 0);
                    Vector3 scale = curTransform.localScale;
                    Quaternion rotation = curTransform.localRotation;

                    // Position, scale and rotation are saved before reparenting and set again
                    // afterwards, so the new parent does not change the row's local layout.
                    curTransform.parent = transform;
                    curTransform.localPosition = localPos;
                    curTransform.localScale = scale;
                    curTransform.localRotation = rotation;

                    setQuestItemValue(curItem, questInfo);

                    // Statuses 1 and 0 prefix the name with an NGUI colour tag; every other status
                    // shows the plain name.
                    if (questInfo.m_bQuestStatus == 1)		//Unaccomplish
                    {
                        hostInfo.showQuestHandle.setUIlabelText(curItem, "Label", "[00ff00]" + questData.name);
                    }
                    else if (questInfo.m_bQuestStatus == 0)        //Accomplish
                    {
                        hostInfo.showQuestHandle.setUIlabelText(curItem, "Label", "[00ff00]" + questData.name);
                    }
                    else
                    {
                        hostInfo.showQuestHandle.setUIlabelText(curItem, "Label", questData.name);
                    }
                    setQuestState(curItem, questInfo);
                    curItem.SetActiveRecursively(true);
                    
                    // 在第一个任务上出现提示
                    if(i == 0 && Module<TeachingManager>.Instance.Prompt == PromptType._interactive)
                    {
                        // Only the first row gets the teaching prompt, and only while the
                        // interactive prompt is active.
                        Module<TeachingManager>.Instance.showHorizonPromptByGrade(curItem,340,showMode._left);
                        Module<TeachingManager>.Instance.setHorizonText(Localization.GetString("teach_select"));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Statuses 1 and 3 get accept marks and 0 and 2 get question marks, with 3 and 2 using the
    /// grey variants; any other status leaves the sprite as it is.
    /// </summary>
    public void setQuestState(GameObject root, SimpleQuestInfo questInfo)
    {
        Transform questStateT = root.GetChildRecursively("questState");
        if (questStateT != null)
        {
            UISprite questState = questStateT.gameObject.GetComponent<UISprite>();
            if (questInfo.m_bQuestStatus == 1)
            {
                questState.spriteName = "acceptmark";
            }
            else if (questInfo.m_bQuestStatus == 3)
            {
                questState.spriteName = "greyacceptmark";
            }
            else if (questInfo.m_bQuestStatus == 0)
            {
                questState.spriteName = "question";
            }
            else if (questInfo.m_bQuestStatus == 2)
            {
                questState.spriteName = "greyquestion";
            }
        }
    }

    public void setQuestItemValue(GameObject questItem, SimpleQuestInfo questInfo)
    {
        if (questItem != null)
        {
            QuestItem questItem_cs = questItem.GetComponent<QuestItem>();
            if (questItem_cs != null)
            {
                // Hands the row's QuestItem the quest info and this list's Host.
                questItem_cs.QuestInfo = questInfo;
                questItem_cs.host = Host;
            }
        }
    }

}
