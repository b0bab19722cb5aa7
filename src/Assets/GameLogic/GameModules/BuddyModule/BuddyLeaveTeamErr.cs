namespace Assets.GameLogic.GameModules.BuddyModule
{
    /// <summary>
    /// Result of leaving the team or dismissing a hero (m_bResultID of CMD_BUDDY_LEAVETEAMSC and CMD_BUDDY_CYCLESC).
    /// </summary>
    public enum BuddyLeaveTeamErr
    {
        Success = 0,
    }
}
