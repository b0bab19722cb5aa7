/*
 * Switches a button between usable and disabled. EnableButton swaps the background sprite, toggles
 * the image button and collider, and shows the reason widgets only when disabling with a non-empty
 * reason. Awake caches the components and applies the inspector's Enabled value.
 */
using UnityEngine;

public class UIDisableButton : MonoBehaviour
{
    public bool Enabled = true;

    public UISprite BtnBG;
    public UISprite ReasonBG;
    public UILabel ReasonLabel;

    public string DisableSpriteName;

    private UIImageButton _imageButton;
    private BoxCollider _boxCollider;

    void Awake()
    {
        _imageButton = GetComponent<UIImageButton>();
        _boxCollider = GetComponent<BoxCollider>();
        EnableButton(Enabled);
    }

    public void EnableButton(bool enable, string reason = null)
    {
        Enabled = enable;
        BtnBG.spriteName = enable ? _imageButton.normalSprite : DisableSpriteName;
        _imageButton.enabled = enable;
        _boxCollider.enabled = enable;

        // The reason widgets are optional; without both, only the button changes.
        if (ReasonBG != null && ReasonLabel != null)
        {
            if (enable || string.IsNullOrEmpty(reason))
            {
                ReasonBG.enabled = false;
                ReasonLabel.enabled = false;
            }
            else
            {
                ReasonBG.enabled = true;
                ReasonLabel.enabled = true;
                ReasonLabel.text = reason;
            }
        }
    }
}
