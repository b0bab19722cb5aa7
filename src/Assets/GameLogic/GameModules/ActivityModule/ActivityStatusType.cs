namespace Assets.GameLogic.GameModules.ActivityModule
{
    /// <summary>
    /// State of a past activity in ActivityRewardRecoveryInfo.m_cState.
    /// </summary>
    public enum ActivityStatusType
    {
        NotBegin,
        Running,
        EndTime,
    }

    /// <summary>
    /// ActivityRewardRecoveryInfo.m_cHasGot: not yet taken, taken with nothing to give, taken with a reward.
    /// </summary>
    public enum RewardFlagType
    {
        NotProcess,
        NoneReward,
        HaveReward,
    }
}
