using System.Collections.Generic;
using Evtero.Actions;
using Xunit;

namespace BrivaRix.Tests.Evtero.Core
{
    public class ActionTests
    {
        readonly FrameClock clock = new FrameClock();

        static InterpolateAction<float> Tween(float durationMs, List<float> values)
        {
            var action = new InterpolateAction<float>().WithParameters(durationMs, 0, 10, (a, b, t) => a + (b - a) * t);
            action.ValueChange += values.Add;
            return action;
        }

        ActionActivator Run(AbstractAction action)
        {
            var activator = new ActionActivator(clock.Pulse, action);
            activator.Start();
            // The first frame after Start steps by 0 ms whatever its length.
            clock.Frame(500);
            return activator;
        }

        [Fact]
        public void IntervalActionFollowsFrameTime()
        {
            var values = new List<float>();
            var activator = Run(Tween(100, values));

            clock.Frame(25);
            clock.Frame(50);
            Assert.Equal(new[] { 0f, 2.5f, 7.5f }, values);
            Assert.True(activator.Started);

            clock.Frame(50);
            Assert.Equal(10f, values[values.Count - 1]);
            Assert.False(activator.Started);
        }

        [Fact]
        public void SequenceHandsTheOverrunToTheNextChild()
        {
            var first = new List<float>();
            var second = new List<float>();
            var sequence = new SequenceAction(Tween(100, first), Tween(100, second));
            var activator = Run(sequence);

            clock.Frame(60);
            Assert.Equal(6f, first[first.Count - 1]);
            Assert.Empty(second);

            clock.Frame(60);
            Assert.Equal(10f, first[first.Count - 1]);
            Assert.Equal(2f, second[second.Count - 1]);

            clock.Frame(80);
            Assert.Equal(10f, second[second.Count - 1]);
            Assert.True(sequence.IsDone);
            Assert.False(activator.Started);
        }

        [Fact]
        public void ParallelEndsWithItsLongestChild()
        {
            var shortValues = new List<float>();
            var longValues = new List<float>();
            var parallel = new ParallelAction(Tween(100, shortValues), Tween(300, longValues));
            Run(parallel);

            clock.Frame(150);
            Assert.Equal(10f, shortValues[shortValues.Count - 1]);
            Assert.Equal(5f, longValues[longValues.Count - 1]);
            Assert.False(parallel.IsDone);

            clock.Frame(150);
            Assert.Equal(10f, longValues[longValues.Count - 1]);
            Assert.True(parallel.IsDone);
        }

        [Fact]
        public void RepeatRestartsItsChildUntilTheCount()
        {
            var values = new List<float>();
            var repeat = new RepeatAction(Tween(100, values), 3);
            var loops = new List<uint>();
            repeat.Loop += loops.Add;
            int done = 0;
            repeat.Done += () => done++;
            Run(repeat);

            clock.Frame(100);
            clock.Frame(100);
            Assert.Equal(new uint[] { 1, 2 }, loops);
            Assert.False(repeat.IsDone);

            clock.Frame(100);
            Assert.True(repeat.IsDone);
            Assert.Equal(1, done);
            Assert.Equal(new uint[] { 1, 2 }, loops);
        }
    }
}
