/*
 * Quest availability states; _submitable comes first, so it is the default.
 */
namespace Assets.GameLogic.GameModules.QuestModule
{
    public enum _HouseState
    {
        _submitable,
        _acceptable,
        _unsubmitable,
        _none
    }
}
