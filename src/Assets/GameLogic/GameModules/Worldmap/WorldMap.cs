/*
 * World map callbacks: auto-battle running flag, opening or sweeping a map by id, and warp result.
 */
namespace Assets.GameLogic.GameModules.Worldmap
{
    public delegate void OnAutoBattleStateChangeHandle(bool bRunning);

    public delegate void OpenMapHandle(uint mapId);

    public delegate void SweepMapHandle(uint mapId);

    public delegate void WarpHandle(uint result, uint mapId);
}
