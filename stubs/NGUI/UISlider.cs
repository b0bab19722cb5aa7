// Stand-in for NGUI 2's UISlider: holds a 0..1 value, scales its foreground to it and reports changes.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    public enum Direction { Horizontal, Vertical }
    public delegate void OnValueChange(float val);

    public static UISlider current;

    public Transform foreground;
    public Direction direction = Direction.Horizontal;
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";
    public int numberOfSteps;
    public OnValueChange onValueChange;

    [SerializeField] float rawValue = 1f;
    Vector3 mFullSize;
    bool mHaveSize;

    public float sliderValue
    {
        get
        {
            float val = rawValue;
            if (numberOfSteps > 1) val = Mathf.Round(val * (numberOfSteps - 1)) / (numberOfSteps - 1);
            return val;
        }
        set { Set(value); }
    }

    /// <summary>
    /// Only code that sets sliderValue moves this slider, because it has no press or drag handlers.
    /// NGUI's UISlider follows a press or drag on its collider.
    /// </summary>
    void Start() { UpdateForeground(); }

    void Set(float input)
    {
        float val = Mathf.Clamp01(input);
        if (val < 0.001f) val = 0f;
        float before = sliderValue;
        rawValue = val;
        float after = sliderValue;
        UpdateForeground();
        if (before != after)
        {
            current = this;
            if (onValueChange != null) onValueChange(after);
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
                eventReceiver.SendMessage(functionName, after, SendMessageOptions.DontRequireReceiver);
            current = null;
        }
    }

    void UpdateForeground()
    {
        if (foreground == null) return;
        if (!mHaveSize) { mFullSize = foreground.localScale; mHaveSize = true; }
        float v = sliderValue;
        foreground.localScale = direction == Direction.Horizontal
            ? new Vector3(mFullSize.x * v, mFullSize.y, mFullSize.z)
            : new Vector3(mFullSize.x, mFullSize.y * v, mFullSize.z);
    }
}
