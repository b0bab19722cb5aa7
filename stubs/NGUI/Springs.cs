// Stand-in for NGUI 2's SpringPanel and SpringPosition: move a panel (with its clip rect) or an object toward a target over frame time, then report.
using UnityEngine;

public class SpringPanel : IgnoreTimeScale
{
    public delegate void OnFinished();

    public Vector3 target = new Vector3(0f, 0f, 0f);
    public float strength = 10f;
    public OnFinished onFinished;

    UIPanel mPanel;

    void Start()
    {
        mPanel = GetComponent<UIPanel>();
    }

    void Update()
    {
        float delta = UpdateRealTimeDelta();
        Transform trans = transform;
        Vector3 before = trans.localPosition;
        Vector3 after = NGUIMath.SpringLerp(before, target, strength, delta);
        Vector3 left = after - target;
        // The spring stops at a fixed 0.01 units from the target, whereas NGUI's SpringPanel stops
        // within a threshold derived from the distance it started at.
        bool done = left.x * left.x + left.y * left.y + left.z * left.z < 0.0001f;
        if (done) after = target;
        trans.localPosition = after;
        Vector3 offset = after - before;
        if (mPanel != null)
        {
            Vector4 cr = mPanel.clipRange;
            cr.x -= offset.x;
            cr.y -= offset.y;
            mPanel.clipRange = cr;
        }
        if (done)
        {
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }

    /// <summary>Starts springing the panel on <paramref name="go"/> to a local position.</summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}

public class SpringPosition : IgnoreTimeScale
{
    public delegate void OnFinished();

    public Vector3 target = new Vector3(0f, 0f, 0f);
    public float strength = 10f;
    public bool worldSpace;
    public bool ignoreTimeScale;
    public GameObject eventReceiver;
    public string callWhenFinished;
    public OnFinished onFinished;

    void Update()
    {
        float delta = ignoreTimeScale ? UpdateRealTimeDelta() : Time.deltaTime;
        Transform t = transform;
        Vector3 pos = worldSpace ? t.position : t.localPosition;
        pos = NGUIMath.SpringLerp(pos, target, strength, delta);
        Vector3 left = pos - target;
        // This uses the same fixed 0.01-unit stop; NGUI's SpringPosition scales its threshold to
        // the starting distance instead.
        bool done = left.x * left.x + left.y * left.y + left.z * left.z < 0.0001f;
        if (done) pos = target;
        if (worldSpace) t.position = pos; else t.localPosition = pos;
        if (done)
        {
            enabled = false;
            if (onFinished != null) onFinished();
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>Starts springing <paramref name="go"/> to a local position.</summary>
    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();
        if (sp == null) sp = go.AddComponent<SpringPosition>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        if (!sp.enabled) sp.enabled = true;
        return sp;
    }
}
