using System;
using Evtero;
using Evtero.Actions;
using Evtero.Entities;
using ReelsEngine.Components;
using ReelsEngine.Systems;
using Xunit;

namespace BrivaRix.Tests.ReelsEngine
{
    public class AnimationSystemTests
    {
        /// <summary>
        /// An animation that ends in a frame is taken out of the running ones, and the one after it
        /// is still stepped in that frame.
        /// </summary>
        [Fact]
        public void EachRunningAnimationStepsInAFrameInWhichAnotherEnds()
        {
            var engine = new Engine(null, 21);
            var system = new AnimationSystem(engine, null);
            var running = new SetArray<AbstractIntervalAction>();
            var holder = new Entity(engine);
            holder.AddComponent(ComponentNames.ProcessAnimation, running);
            holder.Register();
            AbstractIntervalAction shorter = new EmptyAction { Duration = 10 }, longer = new EmptyAction { Duration = 20 };
            foreach (var action in new[] { shorter, longer })
            {
                running.Add(action);
                action.Begin();
            }

            var frame = new GameTime(TimeSpan.FromMilliseconds(16), TimeSpan.FromMilliseconds(16));
            system.Update(frame);
            Assert.Equal(new[] { longer }, running.Array);
            system.Update(frame);
            Assert.Empty(running.Array);
        }
    }
}
