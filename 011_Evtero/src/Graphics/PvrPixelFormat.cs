/*
 * Compressed PVR pixel formats, with and without alpha.
 */
namespace Evtero.Graphics
{
    public enum PvrPixelFormat
    {
        RgbPvrtc2,
        RgbaPvrtc2,
        RgbPvrtc4,
        RgbaPvrtc4
    }
}
