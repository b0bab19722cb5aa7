// Stand-in for NGUI 2's UICamera: the event system of the UI. There is no real input here; the host's touch screen calls UICamera.Tap.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum ClickNotification { None, Always, BasedOnDelta }

    /// <summary>State of the touch being processed (position-less: the host taps objects, not pixels).</summary>
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public GameObject current;
        public GameObject pressed;
        public float clickTime;
        public ClickNotification clickNotification = ClickNotification.Always;
    }

    /// <summary>Camera of the UICamera handling the current event.</summary>
    public static Camera currentCamera;
    /// <summary>The UICamera handling the current event.</summary>
    public static UICamera current;
    /// <summary>Touch being processed; null outside event handling.</summary>
    public static MouseOrTouch currentTouch;
    /// <summary>Object under the last touch.</summary>
    public static GameObject hoveredObject;

    static GameObject mSel;

    /// <summary>Object that receives keyboard input; changing it sends OnSelect(false) / OnSelect(true).</summary>
    public static GameObject selectedObject
    {
        get { return mSel; }
        set
        {
            if (mSel == value) return;
            if (mSel != null) Notify(mSel, "OnSelect", false);
            mSel = value;
            if (mSel != null) Notify(mSel, "OnSelect", true);
        }
    }

    public static bool IsHighlighted(GameObject go) { return go != null && hoveredObject == go; }

    /// <summary>Sends a message the way NGUI does: to the object only, without requiring a receiver.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// The host's touch: a finger tap on <paramref name="go"/>. Sets the current touch, hovered and
    /// selected object to it and sends OnPress(true), OnPress(false) and OnClick as NGUI does. NGUI's ray hits only an
    /// enabled collider: an object whose collider is off (a disabled button) takes no tap.
    /// </summary>
    public static void Tap(GameObject go)
    {
        if (go == null || (go.collider != null && !go.collider.enabled)) return;
        currentCamera = NGUITools.FindCameraForLayer(go.layer);
        current = currentCamera != null ? currentCamera.GetComponent<UICamera>() : null;
        MouseOrTouch touch = new MouseOrTouch();
        touch.current = go;
        touch.pressed = go;
        currentTouch = touch;
        hoveredObject = go;

        Notify(go, "OnPress", true);
        selectedObject = go;
        currentTouch = touch;
        Notify(go, "OnPress", false);
        currentTouch = touch;
        if (touch.clickNotification != ClickNotification.None)
        {
            float time = Time.realtimeSinceStartup;
            Notify(go, "OnClick", null);
            if (touch.clickTime + 0.25f > time) Notify(go, "OnDoubleClick", null);
            touch.clickTime = time;
        }
        touch.pressed = null;
        currentTouch = null;
    }
}
