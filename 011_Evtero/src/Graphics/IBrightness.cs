/*
 * Holds an adjustable brightness factor for objects that support brightness.
 */
namespace Evtero.Graphics
{
    public interface IBrightness
    {
        float BrightnessFactor { get; set; }
    }
}
