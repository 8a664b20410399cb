/*
 * Device capability flags; the only one defined is non-power-of-two texture support.
 */
using System;


namespace Evtero.Graphics
{
    [Flags]
    public enum GraphicsDeviceCapabilities
    {
        None = 0,
        NonPow2Textures = 1
    }
}
