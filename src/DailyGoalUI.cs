/*
 * Displays the daily-goal panel: an activity bar with reward thresholds, a row of reward cells,
 * and a paged list of daily quests. While the block is open it listens to DailyGoalManager. Each
 * refresh copies the manager's activity value, awards and quests, places the bar markers, labels
 * and reward cells, and fills one GoalItem per quest. Update polls the player's level every fifth
 * frame and asks the manager to query again when the level rises.
 */
using UnityEngine;
using System;
using Assets.Core;
using Assets.GameLogic.GameModules.DailyGoalModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.Data;
using CProto;

public class DailyGoalUI : MonoBehaviour 
{
    /// <summary>
    /// Activity value that fills the bar. Label and slider are scaled against it, so 45 shows
    /// "45/100" and fills the slider to 0.45.
    /// </summary>
    private const float _upperLimit = 100f;

    public ScrollPageController PageController;
    public GoalPages Pages;
    public Transform Rewards;
	public Transform ActivityLabels;
	public Transform CheckSprites;
	
	public UILabel EnlivenLabel;
	public UISlider EnlivenSlider;
	
	private uint _enlivenValue;
    private CProto.SDailyQuest[] _quests = null;
    private CProto.SDailyAward[] _awards = null;
    private uint _oldLevel = 0;
    /// <summary>
    /// Byte counter for the five-frame poll. It wraps from 255 to 0, and both are multiples of 5,
    /// so those two consecutive frames both poll.
    /// </summary>
    private byte _frameCnt = 0;
	

	public void OnUIToggle(UIBlock ui)
	{
		if (ui.Opened)
        {
			// The manager's events are subscribed only while the block is open. The immediate
			// RefreshView picks up data that changed while it was closed.
			Module<DailyGoalManager>.Instance.RefreshViewEventHandler += RefreshView;
            Module<DailyGoalManager>.Instance.RefreshGetAwardCellEventHandler += RefreshGetAward;
            RefreshView();
        }
        else
        {
			Module<DailyGoalManager>.Instance.RefreshViewEventHandler -= RefreshView;
            Module<DailyGoalManager>.Instance.RefreshGetAwardCellEventHandler -= RefreshGetAward;
		}
	}

	// 根据活跃值信息和格子数量，刷新界面显示
	private void RefreshView()
	{
		_enlivenValue = Module<DailyGoalManager>.Instance.EnlivenValue;
        _awards = Module<DailyGoalManager>.Instance.Awards;
        _quests = Module<DailyGoalManager>.Instance.Quests;
        
		EnlivenLabel.text = _enlivenValue + "/" + _upperLimit;
		EnlivenSlider.sliderValue = _enlivenValue / _upperLimit;
		
		ResetCheckSprites();
		ResetActivityLvLabel();
		ResetGoalRewardCell();
		RefreshActivityLblColor();

        // Sizing the pages to the quest count keeps cell indexes aligned with _quests. GetCell
        // returns null for any index beyond the built pages, and those indexes are skipped.
        Pages.SetCellCount(_quests.Length);
        PageController.ResetPageCount(Pages.PageCount);

        for (int i = 0; i < Pages.CellCount; i++)
        {
            GoalItem item = Pages.GetCell(i);
            if (item != null)
            {
                item.Reset(_quests[i]);
            }
        }
	}

    /// <summary>
    /// 领取了活跃度奖励，需要刷新奖励cell
    /// </summary>
    private void RefreshGetAward(uint itemID)
    {
        // Finds the reward cell whose ItemID matches the claimed item and refreshes only the first
        // match.
        GoalRewardCell cell = null;
        for (int i = 0; i < Rewards.childCount; i++)
        {
            cell = Rewards.GetChild(i).GetComponent<GoalRewardCell>();
            if (cell.ItemID == itemID)
            {
                cell.RefreshAccepted();
                break;
            }
        }
    }

    /// <summary>
    /// check图标的摆放
    /// </summary>
    private void ResetCheckSprites()
    {
        // Each marker's x is 3.67 units per activity point, so a threshold of 60 sits at 220.2 and
        // the 100 cap at 367. Markers beyond the award count are hidden and an error is logged.
        UISprite[] sprites = CheckSprites.GetComponentsInChildren<UISprite>();
        for (int i = 0; i < sprites.Length; i++)
        {
            if (_awards.Length <= i)
            {
                sprites[i].enabled = false;
                Debug.LogError("error: SDailyAwards' amount less than the GoalRewardCells' amount");
            }
            else
            {
                sprites[i].enabled = true;
                Vector3 v = sprites[i].transform.localPosition;
                v.x = 3.67f * (float)_awards[i].m_uiAwardValue;
                sprites[i].transform.localPosition = v;
            }
        }
    }

    /// <summary>
    /// 活跃度条上的等级标签
    /// </summary>
    private void ResetActivityLvLabel()
    {
        // Labels show the threshold value and use the same 3.67 scale as the check sprites. Labels
        // beyond the award count are blanked.
        UILabel[] labels = ActivityLabels.GetComponentsInChildren<UILabel>();
        for (int i = 0; i < labels.Length; i++)
        {
            if (_awards.Length <= i)
            {
                labels[i].text = string.Empty;
                Debug.LogError("error: SDailyAwards' amount less than the GoalRewardCells' amount");
            }
            else
            {
                labels[i].text = _awards[i].m_uiAwardValue + string.Empty;
                Vector3 v = labels[i].transform.localPosition;
                v.x = 3.67f * (float)_awards[i].m_uiAwardValue;
                labels[i].transform.localPosition = v;
            }
        }
    }

    /// <summary>
    /// 奖励gui表现
    /// 已领取的会灰掉
    /// </summary>
    private void ResetGoalRewardCell()
    {
        // Cells are placed 100 units apart from x = 0 in award order. Cells without a matching
        // award get Reset(null).
        GoalRewardCell[] cells = Rewards.GetComponentsInChildren<GoalRewardCell>();
        for (int i = 0; i < cells.Length; i++)
        {
            if (_awards.Length <= i)
            {
                cells[i].Reset(null);
                Debug.LogError("error: SDailyAwards' amount less than the GoalRewardCells' amount");
            }
            else
            {
                cells[i].Reset(_awards[i]);
                Vector3 v = cells[i].transform.localPosition;
                v.x = 0 ;
                v.x += i * 100;
                cells[i].transform.localPosition = v;
            }
        }

    }

    /// <summary>
    /// 活跃度条上的等级标签字体颜色随当前活跃度改变
    /// </summary>
    private void RefreshActivityLblColor()
    {
        // Labels whose threshold the current activity value has reached are recolored to RGB (35,
        // 215, 79). They are looked up by child index.
        for (int i = 0; i < _awards.Length; i++)
        {
            if (_enlivenValue >= _awards[i].m_uiAwardValue)
            {
                Transform child = ActivityLabels.GetChild(i);
                if (child != null)
                {
                    UILabel label = child.GetComponent<UILabel>();
                    label.color = new Color(35f / 255, 215f / 255, 79f / 255);
                }
            }
        }
    }

    // Use this for initialization
    void Start () 
	{
        // The starting level comes from the manager, and later rises are measured against it.
        _oldLevel = Module<DailyGoalManager>.Instance.OldLevel;
	}

	// Update is called once per frame
	void Update () 
	{
	    if (++_frameCnt % 5 == 0)
        {
            // 每5帧检查一次
            uint newLevel = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_LEVEL);
            // A rise in the level triggers a new query of the daily quest data.
            if (newLevel > _oldLevel)
            {
                Module<DailyGoalManager>.Instance.EnlivenQuestQuery();
            }
            // The level is stored even when it did not rise, so it becomes the new baseline either
            // way.
            _oldLevel = newLevel;
        }
	}
}
