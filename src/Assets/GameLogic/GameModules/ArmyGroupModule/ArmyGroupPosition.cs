namespace Assets.GameLogic.GameModules.ArmyGroupModule
{
    /// <summary>GangRole.m_dwRoleType below the leader (2).</summary>
    public enum ArmyGroupPosition
    {
        NORMAL = 0,
        ELITE = 1,
    }
}
