// Stand-in for the Android host (Mono.Android): the actions of a motion event.
using System;

namespace Android.Views
{
    [Flags]
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        PointerDown = 5,
        PointerUp = 6,
        Mask = 0xff,
        PointerIndexShift = 8,
        PointerIndexMask = 0xff00,
    }
}
