/*
 * Its signs mirror Direction: disable after forward 1, after reverse -1, never 0.
 */
namespace AnimationOrTween
{
    public enum DisableCondition
    {
        DisableAfterForward = 1,
        DisableAfterReverse = -1,
        DoNotDisable = 0
    }
}
