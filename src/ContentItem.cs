/*
 * Renders one block of an activity's detail according to its type: 0 shows a description, 1 and 2
 * show a goal, reward cells and a claim button, and 4 hides every section. After ResetItem,
 * CalculateHigh measures the labels, moves the reward part below the goal, sizes the click
 * collider and returns the height that ContentList uses to stack the next block. GetReward sends a
 * claim with the selected board row's activity id, this block's list index and, for reward types
 * other than 0, the chosen cell.
 */
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.ActivityBoardModule;
using Assets.GameLogic.GameModules.PackModule;
using CProto;
using System;
using System.Text;
using UnityEngine;

public class ContentItem : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel NameRewardLabel;
    public UIDisableButton BtnEn;
    public UILabel DescribLabel;
    public UILabel GoalbLabel;
    public UILabel BtnLabel;
    public GameObject DesObjt;
    public GameObject GoalObjt;
    public GameObject CellsObjt;
    public GameObject Btn;
    /// <summary>
    /// Four reward slots; reward entries past the array length are never shown.
    /// </summary>
    public ContentCell[] Cells=new ContentCell[4];
    public GameObject AllIn;
    public BoxCollider Box;
    /// <summary>
    /// Block type taken from m_dwType; it drives both the section visibility and the height
    /// calculation.
    /// </summary>
    private int _state
        ;
    private ActivityBoardBlock _data;
    public void ResetItem(ActivityBoardBlock data, int index)
    {
        if (data == null)
        {
            return;
        }
        _data = data;
        _state = data.m_dwType;
        // The list position is kept so it can be sent back in the reward request.
        _index = index;

        switch (_state)
        {
            case 0:
                CellsObjt.SetActiveRecursively(false);
                Btn.SetActiveRecursively(false);
                GoalObjt.SetActiveRecursively(false);
                DesObjt.SetActiveRecursively(true);
                NameRewardLabel.enabled = false;
                RefreshDesc();
                break;
            case 1:
            case 2:
                NameRewardLabel.enabled = true;
                CellsObjt.SetActiveRecursively(true);
                Btn.SetActiveRecursively(true);
                GoalObjt.SetActiveRecursively(true);
                DesObjt.SetActiveRecursively(false);
                RefreshReward();
                RefreshGoal();
                break;
            case 4:
                CellsObjt.SetActiveRecursively(false);
                Btn.SetActiveRecursively(false);
                GoalObjt.SetActiveRecursively(false);
                DesObjt.SetActiveRecursively(false);
                break;
        }
    }

    public void RefreshReward()
    {
        NameRewardLabel.text = WelnoRio.ConvertToString(_data.m_szDesc);
        // The button starts disabled; RefreshBtn enables it only for button state 0, and any state
        // outside 0 to 2 leaves it disabled with its old label.
        BtnEn.EnableButton(false, null);
        RefreshCells();
        RefreshBtn();
    }

    public void RefreshCells()
    {
        for (int i = 0; i < Cells.Length; i++)
        {
            // A slot is filled only when a reward id exists at that index and is positive; its
            // count comes from m_rewardsCount at the same index.
            if (_data.m_rewards.Length > i && _data.m_rewards[i] > 0)
            {
                // The object is built with quantity 1 for display only; the real amount is passed
                // to the cell separately.
                PackObject obj = Module<PackObjManager>.Instance.CreatePackObj((short)_data.m_rewards[i], (byte)1);
                if (obj != null)
                {
                    Cells[i].Reset(obj, (int)_data.m_rewardsCount[i]);
                    // Cell indices start at 1, not 0.
                    Cells[i].Index = i + 1;
                }
                else
                {
                    Cells[i].gameObject.SetActiveRecursively(false);
                }
            }
            else
            {
                Cells[i].gameObject.SetActiveRecursively(false);
            }
        }
    }

    public void RefreshGoal()
    {
        NameLabel.text = Localization.GetString("ab_goal") + ":";
        GoalbLabel.text = WelnoRio.ConvertToString(_data.m_szGoal);
    }


    public void RefreshDesc()
    {
        NameLabel.text = Localization.GetString("ab_desc") + ":";
        DescribLabel.text = WelnoRio.ConvertToString(_data.m_szDesc);
    }

    public void RefreshBtn()
    {
        // Button state 0 can be claimed; states 1 and 2 are disabled and differ only in their
        // label.
        if (_data.m_dwBtnState == 0)
        {
            BtnEn.EnableButton(true, null);
            BtnLabel.text = Localization.GetString("rankUI_btn_1");
        }
        else if (_data.m_dwBtnState == 1)
        {
            BtnEn.EnableButton(false, null);
            BtnLabel.text = Localization.GetString("signin_stateno");
        }
        else if (_data.m_dwBtnState == 2)
        {
            BtnEn.EnableButton(false, null);
            BtnLabel.text = Localization.GetString("rankUI_btn_2");
        }
    }


    private void GetReward()
    {
        // The activity id comes from the selected board row, which is set before any detail is
        // requested.
        uint id = ActivityBoardUIView.SelectActivityBoard.Info.m_dwActivityID;
        if (_data.m_dwRewardType == 0)
        {
            Module<ActivityBoardManager>.Instance.RequestReward(id, (uint)_index, 0);
        }
        else
        {
            // _cellIndex stays 0 until OnCellSelected has stored a choice.
            Module<ActivityBoardManager>.Instance.RequestReward(id, (uint)_index, (uint)_cellIndex);
        }
        // The manager keeps a reference to this block's button after the request.
        Module<ActivityBoardManager>.Instance.BtnDis = BtnEn;
    }

    private int _index;

    private int _cellIndex;
    private void OnCellSelected(int index)
    {
        // Stores the chosen reward cell, which is used only when the reward type is not 0.
        _cellIndex = index;
    }

    /// <summary>
    /// Example for type 0: a name label of height 1 at scale 20 gives 20, and a description of
    /// height 3 at scale 20 gives 60, so 20 + 60 + 10 = 90; adding 30 gives 120, and the collider
    /// becomes centre (275, -60, 0) with size (620, 120, 1).
    /// </summary>
    public float CalculateHigh()
    {
        float scaleNameLabel = NameLabel.transform.localScale.y;
        float scaleDescribLabel = DescribLabel.transform.localScale.y;
        float scaleGoalbLabel = GoalbLabel.transform.localScale.y;

        float high = 0;
        switch (_state)
        {
            case 0:
                // relativeSize times the label's y scale gives the label's height in local units.
                high = NameLabel.relativeSize.y * scaleNameLabel + DescribLabel.relativeSize.y * scaleDescribLabel + 10;
                break;
            case 1:
            case 2:
                high = NameLabel.relativeSize.y * scaleNameLabel + GoalbLabel.relativeSize.y * scaleGoalbLabel + 20;
                // The reward part is moved down by the goal height relative to its current
                // position, so this must run only once per ResetItem.
                AllIn.transform.localPosition = new Vector3(AllIn.transform.localPosition.x, AllIn.transform.localPosition.y - high, AllIn.transform.localPosition.z);
                // Adds the reward label's height plus a fixed 210 for the reward section.
                high = high + NameRewardLabel.relativeSize.y * scaleNameLabel + 108 + 102;
                break;
            case 4:
                // A height of 1 falls to the else branch below, so hidden blocks disable their
                // collider and take one unit of space.
                high = 1;
                break;
        }
        if (high > 1)
        {
            // A margin of 30 is added, and the collider then spans from the block's origin
            // downward with its centre at half the height.
            high += 30;
            Box.enabled = true;
            Box.center = new Vector3(275,-high/2,0);
            Box.size = new Vector3(620, high, 1);
        }
        else
        {
            Box.enabled = false;
        }
        return high;
    }
}
