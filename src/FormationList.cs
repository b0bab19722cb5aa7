/*
 * Builds the scrollable list of battle formations as radio checkboxes, tracks which one is
 * checked, and snaps the scroll panel to whole items after a drag. Start finds the enclosing
 * UIDraggablePanel, hooks its drag-finished callback and works out how many items fit; RefreshList
 * rebuilds items from BattleFormationMgr; checking an item records its ID and asks FormationView
 * to show it.
 */
using System;
using System.Collections.Generic;
using Assets.Core;
using Assets.GameLogic.GameModules.BattleFormation;
using UnityEngine;

public class FormationList : MonoBehaviour
{
    public GameObject FormationItemPrefab;

    UIDraggablePanel _draggablePanel;
    uint _currentCheckedFormation;
    int _contentNum;
    /// <summary>
    /// Maps formation ID to its list item; RefreshList fills it, so IDs must be unique or Add
    /// throws.
    /// </summary>
    Dictionary<uint, GameObject> _formationItems = new Dictionary<uint, GameObject>();

    /// <summary>
    /// Despite the parameter name, pos is looked up as a formation ID; returns null when absent.
    /// </summary>
    public GameObject getFormationItem(uint pos)
    {
        GameObject obj = null;
        _formationItems.TryGetValue(pos, out obj);
        return obj;
    }

    void Start()
    {
        if (_draggablePanel == null)
        {
            _draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
            if (_draggablePanel == null)
            {
                // Without a draggable panel the component disables itself and no snapping is
                // hooked.
                enabled = false;
                return;
            }
            else
            {
                _draggablePanel.onDragFinished = OnDragFinished;
                BoxCollider boxCollider = FormationItemPrefab.collider as BoxCollider;
                if (boxCollider != null && _draggablePanel.panel != null)
                {
                    Vector4 clipRange = _draggablePanel.panel.clipRange;
                    // Number of whole items that fit in the clip height: a 400-high clip and a
                    // 90-high collider give 4.
                    _contentNum = Mathf.FloorToInt(clipRange.w / boxCollider.size.y);
                }
            }
        } 
    }

    //属性
    public uint CurrentChecked
    {
        get
        {
            return _currentCheckedFormation;
        }
    }

    public bool CurrentCheckedActive
    {
        get
        {
            return _currentCheckedFormation == Module<BattleFormationMgr>.Instance.ActiveFormationID;
        }
    }

    public void RefreshList()
    {
        foreach (KeyValuePair<uint, GameObject> item in _formationItems)
        {
            UnityEngine.Object.Destroy(item.Value);
        }
        _formationItems.Clear();

        uint currActive = (Module<BattleFormationMgr>.Instance.ActiveFormation != null) ? Module<BattleFormationMgr>.Instance.ActiveFormation.Id : 0;

        int n = Module<BattleFormationMgr>.Instance.Formations.Length;
        BattleFormation[] formations = Module<BattleFormationMgr>.Instance.Formations;
        for (int i = 0; i < n; i++)
        {
            GameObject gameObj = Instantiate(FormationItemPrefab) as GameObject;
            if (gameObj != null)
            {
                Transform trans = gameObj.transform;
                // Each item sits 90 units below the previous one; the prefab's local position,
                // scale and rotation are captured before reparenting and written back after, since
                // changing parent keeps the world transform.
                Vector3 lpos = trans.localPosition + new Vector3(0, -i * 90, 0);
                Vector3 lscale = trans.localScale;
                Quaternion lrotation = trans.localRotation;

                trans.parent = transform;
                trans.localPosition = lpos;
                trans.localScale = lscale;
                trans.localRotation = lrotation;

                uint id = formations[i].Id;
                UICheckbox checkbox = gameObj.GetComponentInChildren<UICheckbox>();
                if (checkbox != null)
                {
                    // All items share this transform as radio root, so checking one unchecks the
                    // rest, and each change goes to OnCheckFormation; the active formation starts
                    // checked.
                    checkbox.radioButtonRoot = transform;
                    checkbox.eventReceiver = gameObject;
                    checkbox.functionName = "OnCheckFormation";
                    if (id == currActive)
                    {
                        checkbox.startsChecked = true;
                    }
                }

                Transform find = gameObj.transform.Find("Background");
                if (find != null)
                {
                    UISprite sprite = find.GetComponent<UISprite>();
                    if (sprite != null)
                    {
                        sprite.spriteName = String.Format("formation{0}_icon", id);
                    }
                }

                UILabel label = gameObj.GetComponentInChildren<UILabel>();
                if (label != null)
                {
                    label.text = Module<BattleFormationMgr>.Instance.Formations[i].Name;
                }

                _formationItems.Add(id, gameObj);
            }
        }
    }

    void OnCheckFormation(bool isChecked)
    {
        // The radio group also reports the item being unchecked; only the newly checked one
        // matters.
        if (!isChecked) return;

        GameObject checkObj = UICheckbox.current.gameObject;
        if (checkObj != null)
        {
            // The checked object is matched against the stored items; the ID stays 0 if none
            // matches.
            uint id = 0;
            foreach (KeyValuePair<uint, GameObject> item in _formationItems)
            {
                if (item.Value == checkObj)
                {
                    id = item.Key;
                    break;
                }
            }
            _currentCheckedFormation = id;
            FormationView.Instance.ShowFormation(id);
        }
    }

    void OnDragFinished()
    {
        if (_draggablePanel.panel == null || transform.childCount == 0) return;

        Vector4 clipRange = _draggablePanel.panel.clipRange;
        Transform panelTransform = _draggablePanel.panel.cachedTransform;
        // Offset from the clip centre to the top and bottom reference points: height 400 with 4
        // items gives 100 * 2 = 200, with 5 items 80 * 2 = 160. Both points go to world space to
        // compare with child positions.
        float ySpanStep = (clipRange.w / _contentNum) * Mathf.FloorToInt(_contentNum / 2f);
        Vector3 topZero = panelTransform.localPosition;
        topZero.x += clipRange.x;
        topZero.y += (clipRange.y + ySpanStep);
        topZero = panelTransform.parent.TransformPoint(topZero);
        Vector3 bottomZero = panelTransform.localPosition;
        bottomZero.x += clipRange.x;
        bottomZero.y += (clipRange.y - ySpanStep);
        bottomZero = panelTransform.parent.TransformPoint(bottomZero);

        Transform sprArrived = null;
        Vector3 sprArrivedPos = Vector3.zero;
        Transform firstChild = transform.GetChild(0);
        Transform lastChild = transform.GetChild(transform.childCount - 1);

        if (transform.childCount > _contentNum)
        {
            float sqrDistance = float.MaxValue;
            sprArrivedPos = topZero;
            // The target is shifted against a tenth of the scaled drag momentum, and the child
            // nearest to it is the one to align.
            Vector3 arrivePos = sprArrivedPos - _draggablePanel.currentMomentum * (_draggablePanel.momentumAmount * 0.1f);
            int index = 0;
            for (int i = 0, imax = transform.childCount; i < imax; ++i)
            {
                Transform child = transform.GetChild(i);
                float distance = Vector3.SqrMagnitude(child.position - arrivePos);
                if (distance < sqrDistance)
                {
                    sqrDistance = distance;
                    sprArrived = child;
                    index = i;
                }
            }
            // Too few items from the nearest one onward to fill the view means the list end shows,
            // so the last child aligns to the bottom instead: with 7 items and 4 visible, index 5
            // leaves 2 and snaps to the bottom, index 3 leaves 4 and snaps to the top.
            if (transform.childCount - index < _contentNum)
            {
                sprArrived = lastChild;
                sprArrivedPos = bottomZero;
            }
        }
        else if (transform.childCount > 0)
        {
            // A list that fits in the view aligns its first item to the top.
            sprArrived = firstChild;
            sprArrivedPos = topZero;
        }

        _draggablePanel.currentMomentum = Vector3.zero;
        if (sprArrived != null)
        {
            Vector3 localPos = panelTransform.InverseTransformPoint(sprArrived.position);
            Vector3 localOrgin = panelTransform.InverseTransformPoint(sprArrivedPos);
            Vector3 springBack = localPos - localOrgin;
            // Axes the panel does not drag along (scale 0) get no spring offset.
            if (_draggablePanel.scale.x == 0)
            {
                springBack.x = 0;
            }
            if (_draggablePanel.scale.y == 0)
            {
                springBack.y = 0;
            }
            if (_draggablePanel.scale.z == 0)
            {
                springBack.z = 0;
            }
            SpringPanel.Begin(_draggablePanel.gameObject, panelTransform.localPosition - springBack, 12);
        }
    }

    void ApplyFormation()
    {
        // Requests the checked formation, or ID 0 before anything is checked.
        Module<BattleFormationMgr>.Instance.RequestApply(_currentCheckedFormation);
    }
}
