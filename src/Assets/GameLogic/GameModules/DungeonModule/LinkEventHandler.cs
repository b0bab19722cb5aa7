/*
 * Callback for link events: an integer event id plus an untyped parameter.
 */
namespace Assets.GameLogic.GameModules.DungeonModule
{
    public delegate void LinkEventHandler(int eventId, object param);
}
