using System;
using Evtero.Input;

namespace Evtero.Events
{
    /// <summary>A finger held down in place for a while.</summary>
    public class LongTouchEvent : AbstractTouchEvent
    {
        /// <summary>
        /// A touch held at least this long without moving farther than the tolerance is a long touch.
        /// </summary>
        public static readonly TimeSpan Duration = TimeSpan.FromSeconds(1);
        public const int Tolerance = 20;

        public LongTouchEvent(Touch touch)
            : base(touch)
        {
        }
    }
}
