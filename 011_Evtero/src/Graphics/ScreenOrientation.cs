/*
 * Screen orientation flags: PortraitSensor is 1 | 2 = 3, LandscapeSensor is 8 | 16 = 24, and All
 * is 27; bit 2 (value 4) is unused.
 */
using System;


namespace Evtero.Graphics
{
    [Flags]
    public enum ScreenOrientation
    {
        Unsupported = 0,
        
        PortraitUp = 1 << 0,
        PortraitDown = 1 << 1,
        PortraitSensor = PortraitUp | PortraitDown,
        
        LandscapeRight = 1 << 3,
        LandscapeLeft = 1 << 4,
        LandscapeSensor = LandscapeRight | LandscapeLeft,
        
        All = PortraitSensor | LandscapeSensor
    }
}
