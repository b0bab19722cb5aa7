/*
 * One row of the bible list, holding its background, icon, name label and check-mark widgets.
 */
using UnityEngine;

public class BibleItem : MonoBehaviour {
    public UISprite Bg;
    public UISprite Icon;
    public UILabel NameLabel;
    public UISprite CheckSign;

    /// <summary>
    /// 重设一个Item
    /// </summary>
    public void ResetItem()
    {
    }
}
