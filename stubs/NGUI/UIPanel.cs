// Stand-in for NGUI 2's UIPanel, UIRoot and UIAnchor: the panel holds its clip rectangle, the root scales the UI to the screen height, the anchor pins an object to a screen side.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    /// <summary>Clip area in the panel's local space: center x, center y, width, height.</summary>
    public Vector4 clipRange = new Vector4(0f, 0f, 0f, 0f);
    public Vector2 clipSoftness = new Vector2(40f, 40f);
    public bool widgetsAreStatic;

    Transform mTrans;
    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
}

public class UIRoot : MonoBehaviour
{
    public bool automatic = true;
    public int manualHeight = 720;

    /// <summary>Height of the UI in pixels: the screen's when automatic, else manualHeight.</summary>
    public int activeHeight { get { return automatic || manualHeight <= 0 ? Mathf.Max(Screen.height, 2) : manualHeight; } }

    void Start() { Update(); }

    void Update()
    {
        float size = 2f / activeHeight;
        transform.localScale = new Vector3(size, size, size);
    }
}

public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

    public Camera uiCamera;
    public Side side = Side.Center;
    public Vector2 relativeOffset = new Vector2(0f, 0f);
    public bool runOnlyOnce;

    bool mDone;

    void Start() { ResetPos(); }

    void Update() { if (uiCamera != null && (!runOnlyOnce || !mDone)) Place(); }

    /// <summary>Places the object on its side of the camera's screen rect now (finding the camera again if it has none).</summary>
    public void ResetPos()
    {
        if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        if (uiCamera != null) Place();
    }

    void Place()
    {
        Rect r = uiCamera.rect;
        float w = Screen.width, h = Screen.height;
        float left = r.xMin * w, right = r.xMax * w, bottom = r.yMin * h, top = r.yMax * h;
        float cx = (left + right) * 0.5f, cy = (bottom + top) * 0.5f;
        float x = cx, y = cy;
        if (side == Side.Left || side == Side.TopLeft || side == Side.BottomLeft) x = left;
        else if (side == Side.Right || side == Side.TopRight || side == Side.BottomRight) x = right;
        if (side == Side.Top || side == Side.TopLeft || side == Side.TopRight) y = top;
        else if (side == Side.Bottom || side == Side.BottomLeft || side == Side.BottomRight) y = bottom;
        x += relativeOffset.x * (right - left);
        y += relativeOffset.y * (top - bottom);
        float z = uiCamera.WorldToScreenPoint(transform.position).z;
        transform.position = uiCamera.ScreenToWorldPoint(new Vector3(x, y, z));
        mDone = true;
    }
}
