// Stand-in for the NGUI HUD Text add-on as this project had it: HUDText (queued floating labels/sprites that show, rise and fade) and UIFollowTarget (keeps a UI object over a 3D target).
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
    class Entry
    {
        public float start;
        public UIWidget widget;
        public string text;
        public Vector3 basePos;
    }

    public UIAtlas atlas;
    /// <summary>Seconds between two queued entries appearing.</summary>
    public float spacing = 0.5f;
    /// <summary>Seconds an entry stays still before it rises and fades.</summary>
    public float stayDuration = 1.5f;
    public float fadeDuration = 1f;
    public float riseDistance = 40f;

    readonly List<Entry> mWaiting = new List<Entry>();
    readonly List<Entry> mShowing = new List<Entry>();
    float mNextShow;

    /// <summary>Whether anything is showing or waiting.</summary>
    public bool isVisible { get { return mShowing.Count > 0 || mWaiting.Count > 0; } }

    public void AddLabel(string text, UIFont font, Vector2 size, Color color)
    {
        UILabel label = NGUITools.AddWidget<UILabel>(gameObject);
        label.font = font;
        label.text = text;
        label.color = color;
        label.cachedTransform.localScale = new Vector3(size.x, size.y, 1f);
        Queue(label, text);
    }

    public void AddSprite(string spriteName)
    {
        UISprite sprite = NGUITools.AddSprite(gameObject, atlas, spriteName);
        Queue(sprite, spriteName);
    }

    public bool CheckShowingText(string text) { return mShowing.Exists(e => e.text == text); }

    public bool CheckWaitingText(string text) { return mWaiting.Exists(e => e.text == text); }

    void Queue(UIWidget w, string text)
    {
        Entry e = new Entry();
        e.widget = w;
        e.text = text;
        e.basePos = w.cachedTransform.localPosition;
        w.gameObject.SetActive(false);
        mWaiting.Add(e);
    }

    void Update()
    {
        float time = Time.realtimeSinceStartup;
        if (mWaiting.Count > 0 && time >= mNextShow)
        {
            Entry e = mWaiting[0];
            mWaiting.RemoveAt(0);
            e.start = time;
            if (e.widget != null) e.widget.gameObject.SetActive(true);
            mShowing.Add(e);
            mNextShow = time + spacing;
        }
        for (int i = mShowing.Count - 1; i >= 0; --i)
        {
            Entry e = mShowing[i];
            float t = (time - e.start - stayDuration) / Mathf.Max(fadeDuration, 0.001f);
            if (e.widget == null || t >= 1f)
            {
                mShowing.RemoveAt(i);
                if (e.widget != null) Destroy(e.widget.gameObject);
                continue;
            }
            t = Mathf.Clamp01(t);
            e.widget.alpha = 1f - t;
            e.widget.cachedTransform.localPosition = new Vector3(e.basePos.x, e.basePos.y + riseDistance * t, e.basePos.z);
        }
    }
}

public class UIFollowTarget : MonoBehaviour
{
    public Transform target;
    public Camera gameCamera;
    public Camera uiCamera;
    public bool disableIfInvisible = true;

    bool mIsVisible = true;

    void Start() { ResetCamera(); }

    /// <summary>Finds the cameras drawing the target and this object again.</summary>
    public void ResetCamera()
    {
        if (target != null) gameCamera = NGUITools.FindCameraForLayer(target.gameObject.layer);
        uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
    }

    void LateUpdate()
    {
        if (target == null || gameCamera == null || uiCamera == null) return;
        Vector3 pos = gameCamera.WorldToViewportPoint(target.position);
        // A point behind the camera (z at or below zero) counts as hidden even for an orthographic
        // camera, and with disableIfInvisible off an off-screen target still stops being followed;
        // NGUI's own UIFollowTarget skips the z test for orthographic cameras and, with
        // disableIfInvisible off, treats the target as always visible.
        bool visible = pos.z > 0f && pos.x > 0f && pos.x < 1f && pos.y > 0f && pos.y < 1f;
        if (disableIfInvisible && mIsVisible != visible) SetVisible(visible);
        if (visible)
        {
            transform.position = uiCamera.ViewportToWorldPoint(pos);
            Vector3 lp = transform.localPosition;
            transform.localPosition = new Vector3(Mathf.Round(lp.x), Mathf.Round(lp.y), 0f);
        }
    }

    /// <summary>Shows or hides the children (the followed UI).</summary>
    public void SetVisible(bool val)
    {
        mIsVisible = val;
        Transform t = transform;
        for (int i = 0; i < t.childCount; ++i) t.GetChild(i).gameObject.SetActive(val);
    }
}
