/*
 * Holds an adjustable saturation scale for objects that support saturation.
 */
namespace Evtero.Graphics
{
    public interface ISaturation
    {
        float SaturationScale { get; set; }
    }
}
