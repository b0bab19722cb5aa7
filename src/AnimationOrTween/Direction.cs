/*
 * Playback direction as a signed value: forward 1, reverse -1, toggle 0.
 */
namespace AnimationOrTween
{
    public enum Direction
    {
        Forward = 1,
        Reverse = -1,
        Toggle = 0
    }
}
