/*
 * Texture sampling filters: nearest, nearest with mipmaps, and linear.
 */
namespace Evtero.Graphics
{
	public enum TextureFilter
	{
		Nearest,
        NearestMipMapLinear,
		Linear
	}
}
