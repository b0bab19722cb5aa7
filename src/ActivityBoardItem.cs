/*
 * One row of the activity board list: ResetItem stores the activity info and shows its name, and
 * clicking makes this row the static selection held by ActivityBoardUIView, swaps the highlight
 * sprites and asks the manager for that activity's detail.
 */
using Assets.Core;
using CProto;
using Assets.GameLogic.GameModules.ActivityBoardModule;
using Assets.Core.Helper;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using UnityEngine;

public class ActivityBoardItem : MonoBehaviour
{
    public UILabel DesLabel;
    public UISlicedSprite Bg;
    private ActivityBoardInfo _info;

    public ActivityBoardInfo Info
    {
        get { return _info; }
    }
    public void ResetItem(ActivityBoardInfo info)
    {
        // A null info leaves the previous info and label unchanged.
        if (info == null)
        {
            return;
        }
        _info = info;
        DesLabel.text = WelnoRio.ConvertToString(info.m_szName);
    }

    public void OnClick()
    {
        // Clicking the row that is already selected matches neither branch, so no duplicate detail
        // request is sent.
        if (ActivityBoardUIView.SelectActivityBoard == null)
        {
            ActivityBoardUIView.SelectActivityBoard = this;
            ActivityBoardUIView.SelectActivityBoard.HLItem(true);
            Module<ActivityBoardManager>.Instance.RequestInfoDetail(_info.m_dwActivityID);
        }
        else if ((ActivityBoardUIView.SelectActivityBoard != this))
        {
            // The previous selection is un-highlighted before the new row takes over.
            ActivityBoardUIView.SelectActivityBoard.HLItem(false);
            ActivityBoardUIView.SelectActivityBoard = this;
            ActivityBoardUIView.SelectActivityBoard.HLItem(true);
            Module<ActivityBoardManager>.Instance.RequestInfoDetail(_info.m_dwActivityID);
        }
    }

    public void HLItem(bool hl)
    {
        if (hl)
        {
            Bg.spriteName = "tactics_itemHL";
        }
        else
        {
            Bg.spriteName = "tactics_itemdisable";
        }
    }
}
