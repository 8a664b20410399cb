/*
 * Horizontal direction: left to right or right to left.
 */
namespace Evtero.Graphics
{
    public enum Direction
    {
        LeftToRight,
        RightToLeft
    }
}
