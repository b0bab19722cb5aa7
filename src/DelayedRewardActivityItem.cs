/*
 * Fills one row of the delayed-reward list from a server record and the activity's static data.
 * The row shows a title with start and end times, the non-zero perfect rewards, the crystal cost,
 * the activity status and the claim state. The claim button is enabled only when the activity has
 * ended and the reward flag is still NotProcess, and CanGetReward copies that button state at the
 * end of Reset. A click checks the player's LIFEATT_GOLD attribute against the cost before asking
 * ActivityManager for the delayed reward.
 */
using Assets.Core;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.ActivityModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;
using UnityEngine;

/// <summary>
/// 推后领取活动条目
/// </summary>
public class DelayedRewardActivityItem : MonoBehaviour 
{
    #region Public Fields
    public UISprite ActivityIcon;
    public UILabel ActivityName;
    public UILabel Title;
    public UILabel ActivityStatus;
    public UILabel[] Rewards;
    public UISprite CostCrystalIcon;
    public UILabel CostCrystalCnt;
    public UILabel RewardStatus;
    public UIDisableButton PerfectBtn;
    #endregion

    public bool CanGetReward
    {
        get 
        {
            return _canGetReward;
        }
    }

    #region Private Fileds
    private bool _canGetReward;
    private int _activityID;
    private int _crystalCost;
    #endregion
    
    public void Reset(ActivityRewardRecoveryInfo info)
    {
        // Both lookups are keyed by m_BaseID, which is narrowed to short for the activity data.
        ActivityDelayedRewardData delayedData = Module<ActivityManager>.Instance.GetDelayedRewardDataByActivityID((int)info.m_BaseID);
        ActivityData activityData = Module<ActivityManager>.Instance.GetActivityDataByID((short)info.m_BaseID);

        _activityID = (int)info.m_BaseID;
        // The cost is cached for the check in OnPerfectClick.
        _crystalCost = delayedData.costCrystalCnt;

        //活动结束,并且已经领取
        bool isFinished = info.m_cState == (int)ActivityStatusType.EndTime;
        // Any flag other than NotProcess counts as already handled.
        bool isGotten = info.m_cHasGot != (int)RewardFlagType.NotProcess;

        ActivityIcon.spriteName = activityData.activityIcon;
        ActivityName.text = activityData.activityName;
        Title.text = string.Format("{0}({1} - {2})", activityData.activityName, ConvertTime(info.m_dwStartTime), ConvertTime(info.m_dwEndTime));

        //奖励显示的文本
        int rewardIndex = 0;
        // Non-zero rewards fill labels in the order coin, exp, star, item 1, item 2 with no gaps;
        // for example, coin 0, exp 500 and star 3 fill only labels 0 and 1.
        if (delayedData.perfectRewardCoin != 0)
        {
            Rewards[rewardIndex++].text = string.Format("{0}*{1}", Localization.GetString("activity_delayedreward_coin"), delayedData.perfectRewardCoin);
        }
        if (delayedData.perfectRewardExp != 0)
        {
            Rewards[rewardIndex++].text = string.Format("{0}*{1}", Localization.GetString("activity_delayedreward_exp"), delayedData.perfectRewardExp);
        }
        if (delayedData.perfectRewardStar != 0)
        {
            Rewards[rewardIndex++].text = string.Format("{0}*{1}", Localization.GetString("activity_delayedreward_star"), delayedData.perfectRewardStar);
        }
        if (delayedData.perfectRewardItemID1 != 0)
        {
            ItemData itemData = Module<PackObjManager>.Instance.GetItemData((short)delayedData.perfectRewardItemID1);
            // An item id with no item data is skipped and uses no label.
            if (itemData != null)
            {
                Rewards[rewardIndex++].text = string.Format("{0}*{1}", itemData.name, delayedData.perfectRewardItemCnt1);
            }
        }
        if (delayedData.perfectRewardItemID2 != 0)
        {
            ItemData itemData = Module<PackObjManager>.Instance.GetItemData((short)delayedData.perfectRewardItemID2);
            if (itemData != null)
            {
                Rewards[rewardIndex++].text = string.Format("{0}*{1}", itemData.name, delayedData.perfectRewardItemCnt2);
            }
        }
        // Leftover labels are cleared so text from an earlier record does not remain.
        for (; rewardIndex < Rewards.Length; rewardIndex++)
        {
            Rewards[rewardIndex].text = string.Empty;
        }

        //价格
        CostCrystalCnt.text = _crystalCost.ToString();

        //领取状态
        if (!isFinished)
        {
            // While the activity has not ended, the cost is shown but the reward cannot be claimed
            // yet.
            CostCrystalIcon.enabled = true;
            CostCrystalCnt.enabled = true;
            RewardStatus.enabled = false;
            PerfectBtn.EnableButton(false, null);
        }
        else if (isFinished)
        {
            if (isGotten)
            {
                CostCrystalIcon.enabled = false;
                CostCrystalCnt.enabled = false;
                RewardStatus.enabled = true;
                PerfectBtn.EnableButton(false, null);
                // Handled flags other than NoneReward and HaveReward leave the status text
                // unchanged.
                if (info.m_cHasGot == (int)RewardFlagType.NoneReward)
                {
                    RewardStatus.text = Localization.GetString("activity_delayedreward_joined");
                }
                else if (info.m_cHasGot == (int)RewardFlagType.HaveReward)
                {
                    RewardStatus.text = Localization.GetString("activity_delayedreward_gotten");
                }
            }
            else
            {
                CostCrystalIcon.enabled = true;
                CostCrystalCnt.enabled = true;
                RewardStatus.enabled = false;
                // Ended and not yet handled is the only case that enables the claim.
                PerfectBtn.EnableButton(true, null);
            }
        }

        //完成情况
        if (info.m_cState == (int)ActivityStatusType.EndTime)
        {
            // Any state other than EndTime, NotBegin or Running keeps the previous status text.
            ActivityStatus.text = Localization.GetString("activity_delayedreward_ended");
        }
        else if(info.m_cState == (int)ActivityStatusType.NotBegin)
        {
            ActivityStatus.text = Localization.GetString("activity_delayedreward_notstart");
        }
        else if(info.m_cState == (int)ActivityStatusType.Running)
        {
            ActivityStatus.text = Localization.GetString("activity_delayedreward_running");
        }

        // Read after every branch, so the value matches the button's final state.
        _canGetReward = PerfectBtn.Enabled;
    }

    /// <summary>
    /// Reads time as an HHMM number: 930 gives "9:30", 1405 gives "14:05" and 5 gives "00:05"; only
    /// a zero hour is padded.
    /// </summary>
    private string ConvertTime(uint time)
    {
        uint hour = time / 100;
        uint min = time % 100;
        string strHour = hour == 0 ? "00" : hour.ToString();
        string strMin = min < 10 ? "0" + min.ToString() : min.ToString();
        return string.Format("{0}:{1}", strHour, strMin);
    }
    private void OnPerfectClick()
    {
        uint remainCrystal = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_GOLD);
        if ((int)remainCrystal < _crystalCost)
        {
            // When the cost cannot be paid, a message is shown and no request is sent.
            UIMsgCenter.ShowLackCrystal();
            return;
        }

        Module<ActivityManager>.Instance.RequestDelayedReward(_activityID, true);
    }

    #region Mono Methods
    void Start()
    {
    }
    void Update()
    {
    }
    #endregion
}
