/*
 * Holds an adjustable hue angle for objects that support hue.
 */
namespace Evtero.Graphics
{
    public interface IHue
    {
        float HueAngle { get; set; }
    }
}
