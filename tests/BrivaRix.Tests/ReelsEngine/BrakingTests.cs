using System;
using Evtero;
using ReelsEngine;
using ReelsEngine.Components;
using Xunit;

namespace BrivaRix.Tests.ReelsEngine
{
    public class BrakingTests
    {
        static VelocityInterpolation LinearBrake() => new VelocityInterpolation()
            .WithParameters(1f, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation)
            .WithTimeFunction((t, start, dx) => dx * t + start);

        /// <summary>
        /// The braking calculation times a stop from the distance a unit brake covers: half for a
        /// linear one, worked out once for all equal brakes.
        /// </summary>
        [Fact]
        public void ALinearBrakeCoversHalfItsSpeedOverItsDurationAndEqualBrakesShareTheResult()
        {
            var helper = new IntegrationHelper();
            Assert.Equal(0.5f, helper.Integrate(LinearBrake(), 0.0001f), 3);

            var equal = LinearBrake();
            Assert.Equal(0.5f, helper.Integrate(equal, 0.0001f), 3);
            // Found among the results kept, it was not run.
            Assert.Equal(Vector2D.One, equal.Value);
            Assert.False(equal.IsDone);
        }
    }
}
