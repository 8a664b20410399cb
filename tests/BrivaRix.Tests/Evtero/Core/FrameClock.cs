using System;
using Evtero;

namespace BrivaRix.Tests.Evtero.Core
{
    /// <summary>Pulses a ManualFramePulse as the game loop would, a new frame id each time.</summary>
    class FrameClock
    {
        uint frame;
        TimeSpan total;

        public readonly ManualFramePulse Pulse = new ManualFramePulse();

        public void Frame(double elapsedMs)
        {
            var elapsed = TimeSpan.FromMilliseconds(elapsedMs);
            total += elapsed;
            Pulse.Pulsate(++frame, new GameTime(total, elapsed));
        }
    }
}
