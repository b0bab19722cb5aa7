/// <summary>
/// All battle HUDs will be temporarily parented to this game object.
/// </summary>

using System.Collections.Generic;
using UnityEngine;
using System;
using Assets.Core;
using Assets.GameLogic.GameModules;

/// <summary>
/// Publishes its own game object through a static field when it wakes, so other code can reach it
/// without a reference; if several instances exist, the one whose Awake runs last wins.
/// </summary>
public class BattleHUDRoot : MonoBehaviour
{
    static public GameObject go;

    void Awake() { go = gameObject; }
}


public class BattleHUD : MonoBehaviour
{
    /// <summary>
    /// Bookkeeping for one floating widget: when it was created, how long it holds still, its
    /// current rise taken from the curve, and the pop-in scale state that Update advances each
    /// frame.
    /// </summary>
    protected class Entry
    {
        public float time;
        public float stay;
        public float offset;
        public UIWidget widget;
        public bool enlarge = false;
        public float scale = 0f;
        public Vector2 size = new Vector2(0, 0);

        /// <summary>
        /// Moment, in realtime seconds, when the widget starts rising and fading. Update measures
        /// curve time from here, so dt is negative while the widget is still holding.
        /// </summary>
        public float movementStart { get { return time + stay; } }
    }

    public UIAtlas SpriteAtlas;
    public UIFont NormalNumber;
    public Vector2 NormalSize;
    public UIFont CriticalNumber;
    public Vector2 CriticalSize;
    public Color HitColor;
    public Color HealColor;
    public UIFont TextFont;
    public Color TextColor;
    public Color TextOutlineColor;

    /// <summary>
    /// Hold time, in seconds, copied into the stay of each entry added by AddSprite or AddLabel.
    /// </summary>
    public float Duration;

    /// <summary>
    /// Only feeds widget names for freshly allocated entries; widgets attached to recycled entries
    /// are not renamed.
    /// </summary>
    private int counter = 0;

    /// <summary>
    /// Default rise: 0 units at dt 0 up to 40 units at dt 3 seconds.
    /// </summary>
    public AnimationCurve offsetCurve = new AnimationCurve(
        new Keyframe(0f, 0f),
        new Keyframe(3f, 40f));

    /// <summary>
    /// Default fade: fully opaque until dt 1, transparent at dt 3. With both default curves the
    /// longest one ends at 3, so Update removes an entry 3 seconds after its hold ends.
    /// </summary>
    public AnimationCurve alphaCurve = new AnimationCurve(
        new Keyframe(1f, 1f),
        new Keyframe(3f, 0f));

    /// <summary>
    /// Live entries, re-sorted by movementStart after every add. mUnused holds entry objects whose
    /// widgets were destroyed, ready for Create to reuse.
    /// </summary>
    private List<Entry> mList = new List<Entry>();
    private List<Entry> mUnused = new List<Entry>();

    void Start()
    {

    }

    /// <summary>
    /// Sort key for mList: earlier movementStart first. Because every add sets stay to Duration,
    /// this matches creation order unless Duration changes between adds.
    /// </summary>
    static int Comparison(Entry a, Entry b)
    {
        if (a.movementStart < b.movementStart) return -1;
        if (a.movementStart > b.movementStart) return 1;
        return 0;
    }
    
    /// <summary>
    /// Is the hud visible at all?
    /// </summary>

    public bool isVisible { get { return mList.Count > 0; } }

    /// <summary>
    /// Wraps a new widget in an entry, recycling the last object in mUnused when there is one, and
    /// appends it to mList; callers then set stay and size and re-sort.
    /// </summary>
    private Entry Create(UIWidget widget)
    {
        if (mUnused.Count > 0)
        {
            Entry ent = mUnused[mUnused.Count - 1];
            mUnused.RemoveAt(mUnused.Count - 1);
            ent.time = Time.realtimeSinceStartup;
            ent.enlarge = true;
            ent.scale = 0;// 0 means hide it if it is not init
            ent.widget = widget;
            ent.widget.depth = NGUITools.CalculateNextDepth(gameObject);
            ent.widget.gameObject.active = true;
            ent.offset = 0f;
            ent.widget.depth = 20;
            // The tiny transform scale together with scale 0 keeps the widget effectively
            // invisible until Update applies size times scale.
            ent.widget.cachedTransform.localScale = new Vector3(0.01F, 0.01F, 0.01F);
            mList.Add(ent);

            return ent;
        }
        else
        {
            Entry ent = new Entry();
            ent.time = Time.realtimeSinceStartup;
            ent.widget = widget;
            ent.widget.name = counter.ToString();
            ent.widget.depth = 20;
            ent.enlarge = true;
            ent.scale = 0;// 0 means hide it if it is not init
            ent.widget.cachedTransform.localScale = new Vector3(0.01F, 0.01F, 0.01F);
            mList.Add(ent);
            ++counter;

            return ent;
        }
    }

    /// <summary>
    /// Remove the specified entry and return the destroyed game object to the 'unused' list.
    /// </summary>

    private void Delete(Entry ent)
    {
        // Update calls this while walking mList backwards, so removing the current entry does not
        // shift any entry still to be visited. The entry object survives in mUnused; only its
        // widget's game object is destroyed.
        mList.Remove(ent);
        mUnused.Add(ent);
        ent.widget.gameObject.active = false;
        Destroy(ent.widget.gameObject);
        ent.widget = null;
    }

    public void AddSprite(string spriteName,float sizeX,float sizeY)
    {
        // A disabled HUD adds nothing, since its Update would not run to animate or remove the
        // widget.
        if (!enabled) return;

        UISprite sprite = NGUITools.AddSprite(gameObject, SpriteAtlas, spriteName);
        Entry ent = Create(sprite);
        ent.stay = Duration;

        ent.size.x = sizeX;
        ent.size.y = sizeY;

        // Keeps mList ordered so the stacking pass in Update visits the newest entries first.
        mList.Sort(Comparison);
    }

    /// <summary>
    /// Damage number in the normal font and size, outlined in black. AddLabel returns null while
    /// the HUD is disabled, hence the check.
    /// </summary>
    public void AddHit(int number)
    {
        UILabel label = AddLabel(number.ToString(), NormalNumber, NormalSize, HitColor);
        if (label)
        {
            label.effectStyle = UILabel.Effect.Outline;
            label.effectColor = Color.black;
        }
    }

    public void AddHeal(int number)
    {
        UILabel label = AddLabel("+" + number.ToString(), NormalNumber, NormalSize, HealColor);
    }

    public void AddCriticalHit(int number)
    {
        UILabel label = AddLabel(number.ToString(), CriticalNumber, CriticalSize, Color.white);
    }

    public void AddText(string text)
    {
        UILabel label = AddLabel(text, TextFont, new Vector2(30, 30), TextColor);
        if (label)
        {
            label.effectStyle = UILabel.Effect.Outline;
            label.effectColor = TextOutlineColor;
        }
    }

    /// <summary>
    /// Shared path for number and text popups: builds a child label and registers it as an entry
    /// with the given font, color and base size.
    /// </summary>
    private UILabel AddLabel(string text, UIFont font, Vector2 size,Color color)
    {
        if (!enabled) return null;

        UILabel label = NGUITools.AddWidget<UILabel>(gameObject);
        label.font = font;
        label.text = text;
        label.color = color;

        Entry ent = Create(label);
        ent.stay = Duration;
        ent.size = size;

        mList.Sort(Comparison);
        return label;
    }

    /// <summary>
    /// Hides live widgets instead of destroying them, and drops entries whose widget is already
    /// gone; Update re-enables the remaining widgets once the HUD runs again.
    /// </summary>
    void OnDisable()
    {
        int i = mList.Count;

        while (i > 0)
        {
            Entry ent = mList[--i];

            if (ent.widget != null)
            {
                ent.widget.enabled = false;
            }
            else mList.RemoveAt(i);
        }
    }

    void Update()
    {
        float time = Time.realtimeSinceStartup;

        // Evaluate the length of the curves
        UnityEngine.Keyframe[] offsetKeys = offsetCurve.keys;
        UnityEngine.Keyframe[] alphaKeys = alphaCurve.keys;
        // Each curve's length is the time of its last key, so both curves need at least one key.
        float offsetLen = offsetKeys[offsetKeys.Length - 1].time;
        float alphaLen = alphaKeys[alphaKeys.Length - 1].time;
        float maxLen = UnityEngine.Mathf.Max(offsetLen, alphaLen);

        // Update the frame logic
        int i = mList.Count;
        while (i > 0)
        {
            Entry ent = mList[--i];
            float dt = time - ent.movementStart;

            ent.offset = offsetCurve.Evaluate(dt);
            ent.widget.alpha = alphaCurve.Evaluate(dt);

            // Pop-in: scale grows by 8 per second from 0 until it passes 1.5, jumps to 1.2, then
            // shrinks back to a resting 1. At 60 frames per second that is about 0.133 per frame,
            // so the pop peaks after 12 frames.
            if (ent.enlarge)
            {
                ent.scale += Time.deltaTime * 8;

                if (ent.scale > 1.5f)
                {
                    ent.scale = 1.2f;
                    ent.enlarge = false;
                }
            }
            else
            {
                ent.scale -= Time.deltaTime * 8;

                if (ent.scale < 1f)
                {
                    ent.scale = 1f;
                }
            }

            ent.widget.cachedTransform.localScale = new Vector3(ent.size.x * ent.scale, ent.size.y * ent.scale, 1f);

            // Example with Duration 1 and the default curves: maxLen is 3, so an entry created at
            // t=10 is deleted on the first frame after t=14.
            if (dt > maxLen)
            {
                Delete(ent);
            }
            else
            {
                ent.widget.enabled = true;
            }
        }

        // Evaluate the dynamic offset
        float totalOffset = 0f;
        // Stacking pass: walks from the newest movementStart to the oldest, placing each widget at
        // least at its own curve offset and no lower than the top of the widget placed before it.
        i = mList.Count;
        while (i > 0)
        {
            Entry ent = mList[--i];
            totalOffset = Mathf.Max(totalOffset, ent.offset);
            ent.widget.cachedTransform.localPosition = new Vector3(0f, totalOffset, -10f);
            // Adds the widget's rounded scaled height. For example, 30 unit text at scale 1.2 adds
            // 36, so the next older entry sits at least 36 units higher.
            totalOffset += Mathf.Round(ent.widget.cachedTransform.localScale.y);
        }
    }
    
}
