/*
 * Holds the U, V and alpha plane textures plus the UV coordinate scale.
 */
namespace Evtero.Graphics
{
    public interface IYUVConversion
    {
        Texture2D U { get; set; }
        Texture2D V { get; set; }
        Texture2D A { get; set; }
		Vector2D UVTexCoordScale { get; set; }
    }
}
