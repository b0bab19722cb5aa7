/*
 * Builds the scrollable quest list inside a draggable panel and snaps the panel when a drag ends.
 * `RefreshList` destroys the old entries and makes one entry per quest from the quest manager,
 * stacking them by item height. Each entry is registered under its quest ID in `_questTable`.
 * Every entry's checkbox joins one radio group whose events go to `OnCheckQuest`. That handler
 * highlights the chosen entry and asks the host `QuestUI` to show the quest's details. Item height
 * and visible capacity come from the prefab's collider and the panel clip in `Start`; the scroll
 * snapping depends on both.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CProto;
using Assets.Core;
using Assets.Core.DataManager;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic;
using Assets.GameLogic.Data;

public class QuestList : MonoBehaviour {

    public GameObject QuestItemPrefab;  //任务条目预制体

    public GameObject Host;             //上级窗口

    private UIDraggablePanel _draggablePanel;

    private uint _currentCheckedQuest;      //当前已选的任务

    private Dictionary<short, GameObject> _questTable = new Dictionary<short, GameObject>();      //任务存储表

    /// <summary>
    /// Number of whole entries that fit in the clip area; stays 0 if the prefab has no box collider
    /// or the panel is missing.
    /// </summary>
    private int _contentNum;                    //显示内容容量上限

    /// <summary>
    /// Also stays 0 in that case, which puts every entry at the same y.
    /// </summary>
    private float itemheight;
    
	void Start () {
        if (_draggablePanel == null)
        {
            _draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);

            // Without a draggable panel above it, the component disables itself, so no snapping is
            // set up.
            if (_draggablePanel == null) { enabled = false;  return; }                 //scroll bar不存在

            _draggablePanel.onDragFinished = OnDragFinished;                    //添加回调函数

            BoxCollider col = QuestItemPrefab.collider as BoxCollider;

            if ((col != null) && (_draggablePanel.panel != null))
            {
                Vector4 clip = _draggablePanel.panel.clipRange;
                // e.g. a clip height of 400 and an item collider 60 high give 6 visible entries
                // and an item height of 60.
                _contentNum = Mathf.FloorToInt(clip.w / col.size.y);
                itemheight = col.size.y;
            }
        }
	}
	
    /// <summary>
    /// 获取上层数据显示接口
    /// </summary>
    ShowQuestHandle getShowQuestHandle()
    {
        ShowQuestHandle ret = null;
        QuestUI hostUI = Host.GetComponent<QuestUI>();
        if (hostUI)
        {
            ret = hostUI.showQuestHandle;
        }
        return ret;
    }

    /// <summary>
    /// 初始化函数
    /// </summary>
    public void init()
    {
        foreach (KeyValuePair<short, GameObject> kp in _questTable)
        {
            UnityEngine.Object.Destroy(kp.Value);
        }
        _questTable.Clear();
    }

    /// <summary>
    /// 刷新列表
    /// </summary>
    public void RefreshList()
    {
        // Destroys every entry and empties the table, so each refresh builds the list from
        // nothing.
        init();         //重置列表

        //获取任务列表
        List<Quest> questlist = new List<Quest>();
        Module<QuestModule>.Instance.QuestMgr.getQuestList(ref questlist, true);

        int index = 0;

        foreach (Quest q in questlist)
        {
            //制作列表条目
            GameObject item = UnityEngine.Object.Instantiate(QuestItemPrefab) as GameObject;
            
            if (item != null)
            {
                Transform cachedTransform = item.transform;
                // Entries step down one item height each: with height 60, entry 2 sits 120 below
                // the prefab's own local y.
                Vector3 pos = cachedTransform.localPosition+new Vector3(0,-index*itemheight,0);
                Vector3 scl = cachedTransform.localScale;
                Quaternion rot = cachedTransform.localRotation;

                // Assigning `parent` directly keeps the world transform, so the prefab's local
                // position, scale and rotation saved above are applied again afterwards.
                cachedTransform.parent = this.transform;            //挂接列表

                cachedTransform.localPosition = pos;
                cachedTransform.localScale = scl;
                cachedTransform.localRotation = rot;

                UICheckbox iscurrenttag = item.GetComponentInChildren<UICheckbox>();
                if (iscurrenttag != null)
                {
                    // Sharing this transform as radio root keeps only one entry checked at a time;
                    // checkbox events are routed by name to `OnCheckQuest` on this object.
                    iscurrenttag.radioButtonRoot = this.transform;
                    iscurrenttag.eventReceiver = this.gameObject;
                    iscurrenttag.functionName = "OnCheckQuest";
                }

                //任务详细信息
                setQuestItemBackGround(item, "tactics_itemNormal");

                QuestData data = q.QuestDataObject;

                // The name is split at the first ')': the part up to and including it becomes the
                // subtitle, and the rest the main title. With no ')', `IndexOf` returns -1, giving
                // an empty subtitle and the full name as main title.
                int charpos = data.name.IndexOf(')');    //分解任务名
                string names = data.name.Substring(0, charpos+1);

                //副标题人
                Transform subtitleTransform = item.transform.Find("SubTitle");
                if (subtitleTransform != null)
                {
                    UILabel lblTitle = subtitleTransform.gameObject.GetComponent<UILabel>();
                    lblTitle.text = names;
                }
                //大标题
                Transform MaintitleTransform = item.transform.Find("MainTitle");
                if (MaintitleTransform != null)
                {
                    UILabel lblTitle = MaintitleTransform.gameObject.GetComponent<UILabel>();
                    if (lblTitle != null)
                    {
                        lblTitle.text = data.name.Substring(charpos + 1);
                    }
                }
                
                //处理任务状态信息
                Transform statetransform = item.transform.Find("state");
                getShowQuestHandle().setQuestState(item, q.Accomplish);

                // Keyed by quest ID; a second quest with the same ID makes `Dictionary.Add` throw.
                _questTable.Add(data.ID, item);

                index++;
            }
        }
    }

    /// <summary>
    /// 设置列表背景
    /// </summary>
    /// <param name="item"></param>
    /// <param name="backRes"></param>
    private void setQuestItemBackGround(GameObject item, string backRes)
    {
        Transform backTransform = item.transform.Find("Background");

        if (backTransform != null)
        {
            UISprite prtBack = backTransform.GetComponent<UISprite>();

            if (prtBack != null)
            {
                prtBack.spriteName = backRes;
            }
        }
    }

    /// <summary>
    /// Unchecked events are ignored, because the radio group also reports the entry being
    /// unchecked.
    /// </summary>
    private void OnCheckQuest(bool isChecked)
    {
        if (!isChecked) return;   //未选中返回

        GameObject currentItem = UICheckbox.current.gameObject;

        if (currentItem != null)
        {
            short selectedQuestID = 0;

            // All backgrounds are reset to normal before the chosen one is highlighted. The quest
            // ID is found by matching the checkbox's GameObject against the stored entries, and
            // with no match it stays 0.
            foreach (KeyValuePair<short, GameObject> kp in _questTable)
            {
                setQuestItemBackGround(kp.Value, "tactics_itemNormal");

                if (kp.Value == currentItem)
                {
                    selectedQuestID = kp.Key;
                }
            }

            setQuestItemBackGround(currentItem, "tactics_itemHL");

            Quest quest = Module<QuestModule>.Instance.QuestMgr.getQuestbyID((uint)selectedQuestID);
            QuestUI ui = Host.GetComponent<QuestUI>();

            ui.showQuestDetailInfo(quest);
        }
    }

    void OnDragFinished()
    {
        if ((_draggablePanel.panel == null) || (transform.childCount == 0)) return;

        Vector4 clip = _draggablePanel.panel.clipRange;
        Transform t = _draggablePanel.panel.cachedTransform;

        // Half the distance between the centres of the top and bottom rows that fit; with clip
        // height 400 and item 60 this is 170.
        float hw = (clip.w - itemheight) * 0.5f;

        // Calculate the position we'd be at if the panel was dragged all the way to the top
        Vector3 bottom = t.localPosition;
        bottom.x += clip.x;
        // Despite its name, `bottom` is the world point where the top row's centre sits, and `top`
        // below is where the bottom row's centre sits.
        bottom.y += clip.y + hw;
        bottom = t.parent.TransformPoint(bottom);

        // Calculate the position we'd be at if the panel was dragged all the way to the bottom
        Vector3 top = t.localPosition;
        top.x += clip.x;
        top.y += clip.y - hw;
        top = t.parent.TransformPoint(top);

        // Find the child closest to the top
        Transform closest = null;
        Vector3 closestCenter = Vector3.zero;
        Transform topChild = transform.GetChild(0);
        Transform bottomChild = transform.GetChild(transform.childCount - 1);

        // When the entries overflow the view, the entry nearest the upper slot is snapped there.
        // It is chosen against a target pushed back by the drag momentum, so a fling carries on
        // toward the entry it was heading for.
        if (transform.childCount > _contentNum)
        {
            
            float min = float.MaxValue;
            closestCenter = bottom;

            Vector3 target = closestCenter - _draggablePanel.currentMomentum * (_draggablePanel.momentumAmount * 0.1f);
            int closestIndex = 0;

            for (int i = 0, imax = transform.childCount; i < imax; ++i)
            {
                Transform child = transform.GetChild(i);
                float sqrMagnitude = (child.position - target).sqrMagnitude;

                if (sqrMagnitude < min)
                {
                    min = sqrMagnitude;
                    closest = child;
                    closestIndex = i;
                }
            }
            
            // Snapping must not leave empty space below the list. If fewer than `_contentNum`
            // entries remain from the closest one, the last entry is snapped to the lower slot
            // instead; e.g. 10 entries, capacity 6, closest index 5 gives 5 < 6.
            if (transform.childCount - closestIndex < _contentNum)
            {
                closest = bottomChild;
                closestCenter = top;
            }

        }
        else if (transform.childCount > 0)
        {
            // A list that fits in the view always snaps its first entry to the upper slot.
            closest = topChild;
            closestCenter = bottom;
        }

        // Momentum is cleared so the panel's own drift does not fight the spring.
        _draggablePanel.currentMomentum = Vector3.zero;

        if (closest != null)
        {
            // Both points are converted into the panel's local space, so the delta is the panel
            // offset that moves the chosen entry onto its slot.
            Vector3 relative = t.InverseTransformPoint(closest.position);
            Vector3 relative2 = t.InverseTransformPoint(closestCenter);
            Vector3 delta = relative - relative2;

            // We want to maintain the local position's Z
            if (_draggablePanel.scale.x == 0f) delta.x = 0f;
            if (_draggablePanel.scale.y == 0f) delta.y = 0f;
            if (_draggablePanel.scale.z == 0f) delta.z = 0f;

            // Springs the panel to its current position minus that delta with strength 12.
            SpringPanel.Begin(_draggablePanel.gameObject, t.localPosition - delta, 12f);
        }

    }

}
