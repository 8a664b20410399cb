/*
 * How out-of-range texture coordinates are handled: wrap, clamp or mirror.
 */
namespace Evtero.Graphics
{
	public enum TextureAddressMode
	{
		Wrap,
		Clamp,
		Mirror
	}
}
