/*
 * Horizontal alignment choices: none, left, center or right.
 */
namespace Evtero.Graphics
{
    public enum HAlignment
    {
        None,
        Left,
        Center,
        Right,
    }
}
