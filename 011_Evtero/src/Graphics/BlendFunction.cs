/*
 * Chooses whether blending adds the colors or subtracts the source.
 */
namespace Evtero.Graphics
{
    public enum BlendFunction
    {
        Add,
        SubtractSrc
    }
}
