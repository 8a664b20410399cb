/*
 * Texture pixel formats: 8 bits per channel, packed 16-bit, compressed PVR, and luminance-only or
 * alpha-only.
 */
using OpenTK.Graphics.ES20;


namespace Evtero.Graphics
{
	public enum SurfaceFormat
	{
		Rgb888,
		Rgba8888,
		
		Rgb565,
		Rgba4444,
		Rgba5551,
		
		RgbPvrtc2,
		RgbaPvrtc2,
		
		RgbPvrtc4,
		RgbaPvrtc4,
		
		Luminance,
		LuminanceAlpha,
		Alpha,
		Argb4444,
		Bgra8888
	}
}
