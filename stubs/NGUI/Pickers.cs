// Stand-in for the Infinite Pickers add-on for NGUI: IPCycler (a wheel of widget slots that scrolls and wraps), IPPickerBase (maps slots to content rows) and IPTextPicker (rows of title/description/icons).
using System.Collections.Generic;
using UnityEngine;

public class IPCycler : MonoBehaviour
{
    public int nbOfTransforms = 7;
    public float spacing = 90f;
    public bool isHorizontal;
    /// <summary>Receives stoppedMessage when the wheel stops and centerMessage when it centers a row.</summary>
    public GameObject notifyTarget;
    public string stoppedMessage;
    public string centerMessage;

    internal IPPickerBase picker;
    Transform[] mSlots;

    void EnsureSlots()
    {
        if (mSlots != null) return;
        mSlots = new Transform[Mathf.Max(nbOfTransforms, 1)];
        for (int i = 0; i < mSlots.Length; ++i)
        {
            GameObject go = new GameObject("Slot" + i);
            go.layer = gameObject.layer;
            mSlots[i] = go.transform;
            mSlots[i].parent = transform;
            mSlots[i].localScale = new Vector3(1f, 1f, 1f);
            SetOffset(i, (i - mSlots.Length / 2) * spacing);
        }
    }

    /// <summary>Slot position along the wheel: 0 at the center, growing toward later rows.</summary>
    internal float GetOffset(int i) { Vector3 p = mSlots[i].localPosition; return isHorizontal ? p.x : -p.y; }

    void SetOffset(int i, float a)
    {
        Vector3 p = mSlots[i].localPosition;
        mSlots[i].localPosition = isHorizontal ? new Vector3(a, p.y, p.z) : new Vector3(p.x, -a, p.z);
    }

    internal int slotCount { get { EnsureSlots(); return mSlots.Length; } }

    /// <summary>One new T widget in each slot.</summary>
    public T[] MakeWidgets<T>() where T : UIWidget
    {
        EnsureSlots();
        T[] widgets = new T[mSlots.Length];
        for (int i = 0; i < mSlots.Length; ++i) widgets[i] = NGUITools.AddWidget<T>(mSlots[i].gameObject);
        return widgets;
    }

    /// <summary>Index of the slot nearest the center.</summary>
    public int CenterWidgetIndex
    {
        get
        {
            EnsureSlots();
            int best = 0;
            for (int i = 1; i < mSlots.Length; ++i)
                if (Mathf.Abs(GetOffset(i)) < Mathf.Abs(GetOffset(best))) best = i;
            return best;
        }
    }

    /// <summary>Moves every slot by <paramref name="delta"/>; a slot leaving one end comes back at the other showing the row n further on.</summary>
    public void Scroll(float delta)
    {
        EnsureSlots();
        int n = mSlots.Length;
        float half = n * spacing * 0.5f;
        for (int i = 0; i < n; ++i)
        {
            float a = GetOffset(i) + delta;
            int shift = 0;
            while (a > half) { a -= n * spacing; shift -= n; }
            while (a < -half) { a += n * spacing; shift += n; }
            SetOffset(i, a);
            if (shift != 0 && picker != null) picker.ShiftSlot(i, shift);
        }
    }

    /// <summary>Snaps the slot nearest the center onto it.</summary>
    public void CenterOnChild()
    {
        Scroll(-GetOffset(CenterWidgetIndex));
        Notify(centerMessage);
    }

    /// <summary>Marks the wheel as spinning or stopped; stopping notifies the target.</summary>
    public void ScrollWheelStartOrStop(bool start)
    {
        if (!start) Notify(stoppedMessage);
    }

    void Notify(string message)
    {
        if (notifyTarget != null && !string.IsNullOrEmpty(message))
            notifyTarget.SendMessage(message, SendMessageOptions.DontRequireReceiver);
    }
}

public abstract class IPPickerBase : MonoBehaviour
{
    public IPCycler cycler;
    public Color widgetsColor = Color.white;
    public UIWidget.Pivot widgetsPivot = UIWidget.Pivot.Center;
    public Vector3 widgetOffsetInPicker;

    protected int _nbOfWidgets;
    int[] mSlotContent;

    /// <summary>Content row shown in the center slot.</summary>
    protected int CurrentIndex
    {
        get { Setup(); return mSlotContent == null || ContentCount == 0 ? 0 : Mod(mSlotContent[cycler.CenterWidgetIndex]); }
    }

    void Start() { Setup(); }

    void Setup()
    {
        if (mSlotContent != null) return;
        if (cycler == null) cycler = GetComponentInChildren<IPCycler>();
        if (cycler == null) return;
        cycler.picker = this;
        MakeWidgetComponents();
        InitWidgets();
        mSlotContent = new int[cycler.slotCount];
        ResetPickerAtContentIndex(0);
    }

    int Mod(int i) { int n = ContentCount; return n == 0 ? 0 : ((i % n) + n) % n; }

    /// <summary>Shows content row <paramref name="index"/> in the center slot and its neighbours around it.</summary>
    public void ResetPickerAtContentIndex(int index)
    {
        Setup();
        if (mSlotContent == null) return;
        float center = cycler.GetOffset(cycler.CenterWidgetIndex);
        for (int i = 0; i < mSlotContent.Length; ++i)
        {
            mSlotContent[i] = index + Mathf.RoundToInt((cycler.GetOffset(i) - center) / cycler.spacing);
            RefreshSlot(i);
        }
    }

    internal void ShiftSlot(int slot, int shift)
    {
        if (mSlotContent == null) return;
        mSlotContent[slot] += shift;
        RefreshSlot(slot);
    }

    /// <summary>Redraws every slot (after the content changed).</summary>
    protected void RefreshAll()
    {
        if (mSlotContent == null) return;
        for (int i = 0; i < mSlotContent.Length; ++i) RefreshSlot(i);
    }

    void RefreshSlot(int slot) { if (ContentCount > 0 && slot < _nbOfWidgets) UpdateWidget(slot, Mod(mSlotContent[slot])); }

    public abstract UIWidget GetCenterWidget();
    protected abstract void MakeWidgetComponents();
    protected abstract void InitWidgets();
    protected abstract int ContentCount { get; }
    protected abstract void UpdateWidget(int widgetIndex, int contentIndex);
}

public class IPTextPicker : IPPickerBase
{
    class Element
    {
        public string title, description, icon, background, frame, qualityBackground, quality;
    }

    public UIFont font;
    public UIAtlas atlas;
    public UIAtlas atlasIcon;

    readonly List<Element> mElements = new List<Element>();
    UILabel[] mTitles, mDescriptions, mQualities;
    UISprite[] mIcons, mBackgrounds, mFrames, mQualityBackgrounds;

    /// <summary>Title of the row in the center.</summary>
    public string CurrentLabelTitle { get { return mElements.Count == 0 ? "" : mElements[CurrentIndex].title; } }

    public void InsertElement(int index, string title, string description, string icon, string background, string frame, string qualityBackground, string quality)
    {
        mElements.Insert(Mathf.Clamp(index, 0, mElements.Count), Make(title, description, icon, background, frame, qualityBackground, quality));
        RefreshAll();
    }

    /// <summary>Replaces row <paramref name="index"/> (adding empty rows up to it when the list is shorter).</summary>
    public void EditElement(int index, string title, string description, string icon, string background, string frame, string qualityBackground, string quality)
    {
        if (index < 0) return;
        while (mElements.Count <= index) mElements.Add(Make("", "", "", "", "", "", ""));
        mElements[index] = Make(title, description, icon, background, frame, qualityBackground, quality);
        RefreshAll();
    }

    static Element Make(string title, string description, string icon, string background, string frame, string qualityBackground, string quality)
    {
        Element e = new Element();
        e.title = title; e.description = description; e.icon = icon; e.background = background;
        e.frame = frame; e.qualityBackground = qualityBackground; e.quality = quality;
        return e;
    }

    public override UIWidget GetCenterWidget() { return mTitles[cycler.CenterWidgetIndex]; }

    protected override void MakeWidgetComponents()
    {
        mTitles = cycler.MakeWidgets<UILabel>();
        mDescriptions = cycler.MakeWidgets<UILabel>();
        mIcons = cycler.MakeWidgets<UISprite>();
        mBackgrounds = cycler.MakeWidgets<UISprite>();
        mFrames = cycler.MakeWidgets<UISprite>();
        mQualityBackgrounds = cycler.MakeWidgets<UISprite>();
        mQualities = cycler.MakeWidgets<UILabel>();
        _nbOfWidgets = mTitles.Length;
    }

    protected override void InitWidgets()
    {
        for (int i = 0; i < _nbOfWidgets; ++i)
        {
            foreach (UILabel l in new[] { mTitles[i], mDescriptions[i], mQualities[i] }) { l.font = font; l.color = widgetsColor; l.pivot = widgetsPivot; }
            foreach (UISprite s in new[] { mBackgrounds[i], mFrames[i], mQualityBackgrounds[i] }) { s.atlas = atlas; s.color = widgetsColor; s.pivot = widgetsPivot; }
            mIcons[i].atlas = atlasIcon;
            mTitles[i].cachedTransform.localPosition = widgetOffsetInPicker;
        }
    }

    protected override int ContentCount { get { return mElements.Count; } }

    protected override void UpdateWidget(int i, int contentIndex)
    {
        Element e = mElements[contentIndex];
        mTitles[i].text = e.title;
        mDescriptions[i].text = e.description;
        mIcons[i].spriteName = e.icon;
        mBackgrounds[i].spriteName = e.background;
        mFrames[i].spriteName = e.frame;
        mQualityBackgrounds[i].spriteName = e.qualityBackground;
        mQualities[i].text = e.quality;
    }
}
