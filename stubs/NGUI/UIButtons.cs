// Stand-in for NGUI 2's button scripts: UIButtonMessage (sends a named message on a tap), UIButton (enabled state) and UIImageButton (sprite per state).
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

    /// <summary>Receiver of the message; null means this object.</summary>
    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;
    public bool includeChildren;

    void OnHover(bool isOver)
    {
        if (enabled && ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut))) Send();
    }

    void OnPress(bool isPressed)
    {
        if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))) Send();
    }

    void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(); }

    void OnDoubleClick() { if (enabled && trigger == Trigger.OnDoubleClick) Send(); }

    void Send()
    {
        if (string.IsNullOrEmpty(functionName)) return;
        GameObject receiver = target != null ? target : gameObject;
        if (includeChildren)
        {
            foreach (Transform t in receiver.GetComponentsInChildren<Transform>())
                t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
        }
        else receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

public class UIButton : MonoBehaviour
{
    /// <summary>A disabled button has its collider turned off, so taps no longer reach it.</summary>
    public bool isEnabled
    {
        get { Collider c = collider; return enabled && (c == null || c.enabled); }
        // This stub keeps no colours, so turning the button on or off tints nothing. NGUI's
        // UIButton shows a separate disabled colour for that state.
        set { Collider c = collider; if (c != null) c.enabled = value; enabled = value; }
    }
}

public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;

    void Awake() { if (target == null) target = GetComponentInChildren<UISprite>(); }

    void OnEnable() { if (target != null) target.spriteName = UICamera.IsHighlighted(gameObject) ? hoverSprite : normalSprite; }

    void OnHover(bool isOver)
    {
        if (enabled && target != null) target.spriteName = isOver ? hoverSprite : normalSprite;
    }

    void OnPress(bool pressed)
    {
        if (enabled && target != null) target.spriteName = pressed ? pressedSprite : normalSprite;
    }
}
