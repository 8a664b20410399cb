using System;

namespace Evtero.Input
{
    /// <summary>One touch point: where on the screen, and when.</summary>
    public class Touch
    {
        public Touch(Point location, TimeSpan time)
        {
            Location = location;
            Time = time;
        }

        public Point Location { get; private set; }

        public TimeSpan Time { get; private set; }
    }
}
