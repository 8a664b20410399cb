/*
 * Holds the texture combine function that an object uses.
 */
namespace Evtero.Graphics
{
    public interface IColorModulation
    {
        TextureFunction TextureFunction { get; set; }
    }
}
