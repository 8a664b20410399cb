/*
 * Flags that select pixel conversions for PVR data, one bit each.
 */
using System;


namespace Evtero.Graphics
{
    [Flags]
    public enum PVRConversionFlags
    {
        None = 0,
        RGBA44442ARGB4444 = 1,
        RGBA44442RGBA8888 = 2,
        RGB5652RGBA8888 = 4
    }
}
