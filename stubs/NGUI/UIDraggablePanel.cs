// Stand-in for NGUI 2's UIDraggablePanel, UIDragPanelContents, UIDragObject (its DragEffect) and UICenterOnChild: a clipped panel whose contents are moved by offsetting the panel and its clip rect, dragged by a finger on contents that hold UIDragPanelContents.
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
    public enum DragEffect { None, Momentum, MomentumAndSpring }
}

public class UIDraggablePanel : MonoBehaviour
{
    public delegate void OnDragFinished();

    public UIDragObject.DragEffect dragEffect = UIDragObject.DragEffect.MomentumAndSpring;
    /// <summary>Axes the contents may move along (1 = free, 0 = locked).</summary>
    public Vector3 scale = new Vector3(1f, 0f, 0f);
    public float momentumAmount = 35f;
    /// <summary>Where ResetPosition puts the contents: (0,0) top-left, (1,1) bottom-right.</summary>
    public Vector2 relativePositionOnReset = new Vector2(0f, 0f);
    public OnDragFinished onDragFinished;

    UIPanel mPanel;
    Vector3 mMomentum = new Vector3(0f, 0f, 0f);

    public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }

    public Vector3 currentMomentum { get { return mMomentum; } set { mMomentum = value; } }

    /// <summary>Bounds of the contents' widgets in the panel's local space.</summary>
    public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

    /// <summary>Moves the contents so that (x, y) of their scrollable range shows in the clip area.</summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        DisableSpring();
        if (panel == null) return;
        Bounds b = bounds;
        if (b.min.x == b.max.x || b.min.y == b.max.y) return;
        Vector4 cr = panel.clipRange;
        float hx = cr.z * 0.5f, hy = cr.w * 0.5f;
        float left = b.min.x + hx, right = b.max.x - hx, bottom = b.min.y + hy, top = b.max.y - hy;
        float ox = Mathf.Lerp(left, right, x), oy = Mathf.Lerp(top, bottom, y);
        if (!updateScrollbars)
        {
            Vector3 pos = transform.localPosition;
            if (scale.x != 0f) pos.x += cr.x - ox;
            if (scale.y != 0f) pos.y += cr.y - oy;
            transform.localPosition = pos;
        }
        cr.x = ox;
        cr.y = oy;
        panel.clipRange = cr;
    }

    /// <summary>Puts the contents back at relativePositionOnReset and stops their motion.</summary>
    public void ResetPosition()
    {
        mMomentum = new Vector3(0f, 0f, 0f);
        SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y, false);
        SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y, true);
    }

    /// <summary>Moves the contents by a local offset while the clip area stays where it is on screen.</summary>
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition = transform.localPosition + relative;
        if (panel == null) return;
        Vector4 cr = panel.clipRange;
        cr.x -= relative.x;
        cr.y -= relative.y;
        panel.clipRange = cr;
    }

    /// <summary>A finger on the contents: pressed, their motion stops; lifted, the drag is finished (onDragFinished).</summary>
    public void Press(bool pressed)
    {
        if (!enabled || !gameObject.activeInHierarchy) return;
        if (pressed)
        {
            mMomentum = new Vector3(0f, 0f, 0f);
            DisableSpring();
        }
        else if (onDragFinished != null) onDragFinished();
    }

    /// <summary>The finger moved by delta (screen pixels): the contents follow it along their free axes.</summary>
    public void Drag(Vector2 delta)
    {
        if (!enabled || !gameObject.activeInHierarchy) return;
        Camera cam = NGUITools.FindCameraForLayer(gameObject.layer);
        Vector3 from = cam.ScreenToWorldPoint(new Vector3(0f, 0f, 0f)), to = cam.ScreenToWorldPoint(new Vector3(delta.x, delta.y, 0f));
        MoveRelative(Vector3.Scale(transform.InverseTransformPoint(to) - transform.InverseTransformPoint(from), scale));
    }

    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }
}

public class UIDragPanelContents : MonoBehaviour
{
    public UIDraggablePanel draggablePanel;

    void Start() { if (draggablePanel == null) draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject); }

    void OnPress(bool pressed) { if (enabled && draggablePanel != null) draggablePanel.Press(pressed); }

    void OnDrag(Vector2 delta) { if (enabled && draggablePanel != null) draggablePanel.Drag(delta); }
}

public class UICenterOnChild : MonoBehaviour
{
    public SpringPanel.OnFinished onFinished;

    UIDraggablePanel mDrag;
    GameObject mCenteredObject;

    /// <summary>The child the panel is (or is moving to be) centered on.</summary>
    public GameObject centeredObject { get { return mCenteredObject; } }

    void OnEnable() { Recenter(); }

    void OnDragFinished() { if (enabled) Recenter(); }

    bool FindPanel()
    {
        if (mDrag == null)
        {
            mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
            if (mDrag == null) return false;
            mDrag.onDragFinished = OnDragFinished;
        }
        return mDrag.panel != null;
    }

    /// <summary>Panel center in world space.</summary>
    Vector3 PanelCenter()
    {
        Vector4 clip = mDrag.panel.clipRange;
        Transform dt = mDrag.panel.cachedTransform;
        Vector3 center = dt.localPosition;
        center.x += clip.x;
        center.y += clip.y;
        return dt.parent != null ? dt.parent.TransformPoint(center) : center;
    }

    /// <summary>Centers the panel on the child closest to its center.</summary>
    public void Recenter()
    {
        if (!FindPanel()) return;
        Vector3 center = PanelCenter();
        Vector3 offsetCenter = center - mDrag.currentMomentum * (mDrag.momentumAmount * 0.1f);
        mDrag.currentMomentum = new Vector3(0f, 0f, 0f);
        float min = float.MaxValue;
        Transform closest = null;
        Transform trans = transform;
        for (int i = 0; i < trans.childCount; ++i)
        {
            Transform t = trans.GetChild(i);
            if (!t.gameObject.activeSelf) continue;
            Vector3 d = t.position - offsetCenter;
            float sqr = d.x * d.x + d.y * d.y + d.z * d.z;
            if (sqr < min) { min = sqr; closest = t; }
        }
        CenterOn(closest, center);
    }

    /// <summary>Centers the panel on the active child at <paramref name="index"/> (in the grid's layout order when under a UIGrid).</summary>
    public void SetCurrentSel(int index)
    {
        if (!FindPanel()) return;
        UIGrid grid = GetComponent<UIGrid>();
        System.Collections.Generic.List<Transform> list;
        if (grid != null) list = grid.GetChildList();
        else
        {
            list = new System.Collections.Generic.List<Transform>();
            for (int i = 0; i < transform.childCount; ++i)
                if (transform.GetChild(i).gameObject.activeSelf) list.Add(transform.GetChild(i));
        }
        if (index < 0 || index >= list.Count) return;
        mDrag.currentMomentum = new Vector3(0f, 0f, 0f);
        CenterOn(list[index], PanelCenter());
    }

    void CenterOn(Transform target, Vector3 center)
    {
        mCenteredObject = target != null ? target.gameObject : null;
        if (target == null) return;
        Transform dt = mDrag.panel.cachedTransform;
        Vector3 offset = dt.InverseTransformPoint(target.position) - dt.InverseTransformPoint(center);
        if (mDrag.scale.x == 0f) offset.x = 0f;
        if (mDrag.scale.y == 0f) offset.y = 0f;
        if (mDrag.scale.z == 0f) offset.z = 0f;
        SpringPanel.Begin(mDrag.gameObject, dt.localPosition - offset, 8f).onFinished = onFinished;
    }
}

