/*
 * Tells whether the graphics device is lost or working normally.
 */
namespace Evtero.Graphics
{
    public enum GraphicsDeviceStatus
    {
        Lost,
        Normal
    }
}
