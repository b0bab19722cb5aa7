namespace Assets.GameLogic.GameModules.StatueModule
{
    /// <summary>Statue slot in CMD_STATUE_INFOSC (StatueInfo.m_dwType): the arena champion's.</summary>
    public enum StatuePos
    {
        StatueOpponentOrArena = 0,
    }
}
