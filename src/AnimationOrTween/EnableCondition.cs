/*
 * Either EnableThenPlay (1) or DoNothing (0); zero is the default value.
 */
namespace AnimationOrTween
{
    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1
    }
}
