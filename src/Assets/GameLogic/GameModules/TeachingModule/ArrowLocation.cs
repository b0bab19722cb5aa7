/*
 * Arrow placement: noSpecify is -1, the placements run 0 to 4, and ArrowLocationCount is 5, which
 * counts them.
 */
namespace Assets.GameLogic.GameModules.TeachingModule
{
    public enum ArrowLocation
    {
        noSpecify = -1,
        top = 0,
        left = 1,
        right = 2,
        bottom = 3,
        compassTopRight = 4,
        ArrowLocationCount = 5
    }
}
