using System;
using System.Collections.Generic;
using Evtero;
using Xunit;

namespace BrivaRix.Tests.Evtero.Core
{
    public class ManualFramePulseTests
    {
        static GameTime Time(double elapsedMs)
        {
            return new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(elapsedMs));
        }

        [Fact]
        public void PulsesOncePerFrameId()
        {
            var pulse = new ManualFramePulse();
            var seen = new List<double>();
            pulse.FramePulsate += t => seen.Add(t.ElapsedTime.TotalMilliseconds);

            pulse.Pulsate(1, Time(16));
            pulse.Pulsate(1, Time(17));
            pulse.Pulsate(2, Time(18));
            pulse.Pulsate(2, Time(19));
            pulse.Pulsate(1, Time(20));

            Assert.Equal(new[] { 16.0, 18.0, 20.0 }, seen);
        }

        [Fact]
        public void FrameWithoutSubscriberIsNotRecorded()
        {
            var pulse = new ManualFramePulse();
            pulse.Pulsate(5, Time(16));

            int count = 0;
            pulse.FramePulsate += t => count++;
            pulse.Pulsate(5, Time(16));

            Assert.Equal(1, count);
        }
    }
}
