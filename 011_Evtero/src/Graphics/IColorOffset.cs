/*
 * Holds the floating-point color used as an offset.
 */
namespace Evtero.Graphics
{
    public interface IColorOffset
    {
        ColorF Color { get; set; }
    }
}
