namespace Assets.GameLogic.GameModules.ActivityModule
{
    /// <summary>
    /// STActivityInfo.nStartState as the server sends it (m_cStart): an activity still taking
    /// sign-ups has not started its fight.
    /// </summary>
    public enum ActStartState
    {
        STATE_SIGNUP = 0,
    }
}
