/*
 * One swatch in the AGInfoView colour picker. A click stores the swatch's tint and Index on
 * AGInfoView.Instance, then sends SwitchColor to managerTarget, or to this object if none is set.
 * Reset copies the view's current icon and background sprites, then tints the background by Index
 * with the nine values ArmyGroupItem.SetSign also uses.
 */
#region Using
using System;
using UnityEngine;
#endregion

public class ColorSelect : MonoBehaviour
{
    public int Index;

    public GameObject managerTarget;

    public UISprite Icon;

    public UISprite BG;

    public void OnClick()
    {
        if (AGInfoView.Instance != null)
        {
            // The colour is read from BG, so Reset should have tinted it first. Otherwise the view
            // gets whatever tint BG already had.
            AGInfoView.Instance.color = BG.color;
            AGInfoView.Instance.ColorIndex = Index;
            Send("SwitchColor");
        }
    }

    private void Send(string functionName)
    {
        if (string.IsNullOrEmpty(functionName))
        {
            return;
        }
        if (managerTarget == null)
        {
            // With no target the message goes to this object. DontRequireReceiver means no error
            // is raised if no method handles it.
            managerTarget = gameObject;
        }
        // The swatch's own object is passed as the message argument.
        managerTarget.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }

    public void Reset()
    {
        // Sprites are copied only when the view has an icon name; otherwise the swatch keeps its
        // own. Unlike OnClick, this reads AGInfoView.Instance without a null check.
        if (!string.IsNullOrEmpty(AGInfoView.Instance.IconName))
        {
            Icon.spriteName = AGInfoView.Instance.IconName;
            BG.spriteName = AGInfoView.Instance.BgIconName;
        }
        // Index values 1 to 9 set the tint. Any other value leaves it unchanged.
        switch (Index)
        {
        case 1:
            BG.color = new Color(0.79607844f, 0.25882354f, 0.09411765f);
            break;
        case 2:
            BG.color = new Color(0.85490197f, 0.827451f, 0.07450981f);
            break;
        case 3:
            BG.color = new Color(0.52156866f, 0.8f, 0.14901961f);
            break;
        case 4:
            BG.color = new Color(0.11764706f, 0.8352941f, 0.827451f);
            break;
        case 5:
            BG.color = new Color(0.19215687f, 0.52156866f, 0.8980392f);
            break;
        case 6:
            BG.color = new Color(0.6313726f, 0.2509804f, 0.9490196f);
            break;
        case 7:
            BG.color = new Color(0.91764706f, 0.14117648f, 0.8509804f);
            break;
        case 8:
            BG.color = new Color(0.7764706f, 0.7372549f, 0.77254903f);
            break;
        case 9:
            BG.color = new Color(0.29803923f, 0.64705884f, 0.56078434f);
            break;
        }
    }
}
