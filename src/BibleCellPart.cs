/*
 * Draws one bible cell. The state picks the icon, a data type of 2 turns on the effect icon, a
 * direction code picks one arrow sprite, and the icon is scaled to 105 by 105. Null data is
 * ignored.
 */
using UnityEngine;

public class BibleCellPart : MonoBehaviour
{
    public UISprite Up;
    public UISprite Down;
    public UISprite Left;
    public UISprite Right;
    public UISprite Icon;
    public UISprite EffectIcon;

    private BibleUIView.BibleCellState _state;
    private Assets.GameLogic.Data.BibleData _data;

    public void InitialState(BibleUIView.BibleCellState state, Assets.GameLogic.Data.BibleData data)
    {
        // Returns before storing or drawing anything, so the cell keeps its previous look.
        if (data == null)
            return;
        _data = data;
        // Open and SoonOpen both show the data's own icon, while NoOpen shows "bible_no". Any
        // other state still gets the direction and the scale below.
        switch (state)
        {
            case BibleUIView.BibleCellState.Open:
                Icon.spriteName = data.iconName;
// The effect icon follows only data.type, in every state: type 2 shows it and any other type hides
// it.
if(data.type == 2)
{
EffectIcon.enabled = true;
}
else
{
EffectIcon.enabled = false;
}
                break;
            case BibleUIView.BibleCellState.SoonOpen:
                Icon.spriteName = data.iconName;
if(data.type == 2)
{
EffectIcon.enabled = true;
}
else
{
EffectIcon.enabled = false;
}
                break;
            case BibleUIView.BibleCellState.NoOpen:
                Icon.spriteName = "bible_no";
if(data.type == 2)
{
EffectIcon.enabled = true;
}
else
{
EffectIcon.enabled = false;
}
                break;
            default:
                break;
        }
        
        InitialDirection(data.direction);
        // The icon scale is set to 105 by 105 on every call.
        Icon.transform.localScale = new Vector3(105, 105, 1);
    }

    /// <summary>
    /// 方向初始化
    /// </summary>
    /// <param name="direction"></param>
    public void InitialDirection(int direction)
    {
        // Direction codes: 0 up, 1 down, 2 left, 3 right, 4 no arrow. Any other value leaves the
        // arrows as they were.
        switch (direction)
        {
            case 4:
                Up.enabled = false;
                Down.enabled = false;
                Left.enabled = false;
                Right.enabled = false;
                break;
            case 1:
                Up.enabled = false;
                Down.enabled = true;
                Left.enabled = false;
                Right.enabled = false;
                break;
            case 2:
                Up.enabled = false;
                Down.enabled = false;
                Left.enabled = true;
                Right.enabled = false;
                break;
            case 3:
                Up.enabled = false;
                Down.enabled = false;
                Left.enabled = false;
                Right.enabled = true;
                break;
            case 0:
                Up.enabled = true;
                Down.enabled = false;
                Left.enabled = false;
                Right.enabled = false;
                break;
        }
    }
}
