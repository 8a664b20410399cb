/*
 * Vertical alignment choices: none, top, center or bottom.
 */
namespace Evtero.Graphics
{
    public enum VAlignment
    {
        None,
        Top,
        Center,
        Bottom
    }
}
