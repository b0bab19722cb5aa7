/*
 * Placement side; its order differs from ArrowLocation, where top is 0.
 */
namespace Assets.GameLogic.GameModules.TeachingModule
{
    public enum showMode
    {
        _left = 0,
        _right = 1,
        _top = 2,
        _bottom = 3
    }
}
