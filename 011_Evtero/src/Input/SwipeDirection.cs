/*
 * Swipe directions, with Unknown listed last.
 */
namespace Evtero.Input
{
    public enum SwipeDirection
    {
        Left,
        Right,
        Up,
        Down,
        Unknown
    }
}
