/// <summary>
/// Network connect states and results, scene types and scene switches named source then target;
/// SCT_NONE comes last, not at zero like ST_NONE.
/// </summary>
public enum NetworkConnectState
{
    None,
    Connected,
    Unconnected
}

public enum NetworkConnectResult
{
    Failed,
    Succeed,
    AlreadyConnect,
    Unkown
}

public enum SWITCHSCENETYPE
{
    SCT_MAIN_CHECKER,
    SCT_MAIN_BATTLE,
    SCT_CHECKER_MAIN,
    SCT_CHECKER_BATTLE,
    SCT_BATTLE_MAIN,
    SCT_BATTLE_CHECKER,
    SCT_NONE
}

public enum SCENETYPE
{
    ST_NONE,
    ST_MAIN,
    ST_CHECKER,
    ST_BATTLE
}
