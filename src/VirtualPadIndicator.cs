/*
 * Shows the virtual pad's direction with four arrow sprites. A single instance records itself on
 * Awake so VirtualPad can reach it. SetDirIcon puts the same sprite name on all four arrows.
 * ShowDirection activates only the arrow matching the direction and refreshes that arrow's
 * AutoDisable component. Center, or any direction without an arrow, changes nothing.
 */
using UnityEngine;
using static Assets.GameLogic.GameDefines;

public class VirtualPadIndicator : MonoBehaviour
{
    public UISprite down;
    public UISprite left;
    public UISprite right;
    public UISprite up;

    private static VirtualPadIndicator _instance;
    public static VirtualPadIndicator Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Switching on activates only this object; switching off deactivates it and its children.
    /// </summary>
    public void Activate(bool active)
    {
        if (active)
            gameObject.active = true;
        else
            gameObject.SetActiveRecursively(false);
    }
    public void SetDirIcon(string icon)
    {
        down.spriteName = icon;
        left.spriteName = icon;
        right.spriteName = icon;
        up.spriteName = icon;
    }
    public void ShowDirection(Dir dir)
    {
        UISprite sprite = GetDirection(dir);
        if (sprite != null)
        {
            sprite.GetComponent<AutoDisable>().Refresh();
            // Each arrow stays active only if it is the chosen sprite.
            _instance.down.gameObject.active = sprite == _instance.down;
            _instance.left.gameObject.active = sprite == _instance.left;
            _instance.right.gameObject.active = sprite == _instance.right;
            _instance.up.gameObject.active = sprite == _instance.up;
        }
    }

    private UISprite GetDirection(Dir dir)
    {
        switch (dir)
        {
            case Dir.Down:
                return down;
            case Dir.Left:
                return left;
            case Dir.Right:
                return right;
            case Dir.Up:
                return up;
        }
        return null;
    }
}
