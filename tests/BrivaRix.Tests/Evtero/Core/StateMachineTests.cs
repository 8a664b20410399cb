using System;
using System.Collections.Generic;
using Evtero;
using Evtero.Actions;
using Evtero.Events;
using Evtero.States;
using Xunit;

namespace BrivaRix.Tests.Evtero.Core
{
    public class StateMachineTests
    {
        readonly FrameClock clock = new FrameClock();
        readonly List<string> log = new List<string>();
        readonly StateMachine machine;

        public StateMachineTests()
        {
            machine = new StateMachine(clock.Pulse);
        }

        T Watch<T>(T state, string id) where T : AbstractState
        {
            state.Id = id;
            state.Entering += () => log.Add(id + " entering");
            state.Entered += () => log.Add(id + " entered");
            state.Exited += () => log.Add(id + " exited");
            return state;
        }

        static AbstractTransition On(string eventId, State from, AbstractState to)
        {
            var transition = new ParamEventTransition<FastString>(eventId, to);
            from.AddTransition(transition);
            return transition;
        }

        void Post(string eventId)
        {
            machine.PostEvent(new ParamEvent<FastString>(eventId));
        }

        [Fact]
        public void MovesThroughStatesOnEventsAndIgnoresOthers()
        {
            var a = Watch(new State(machine), "a");
            var b = Watch(new State(machine), "b");
            var c = Watch(new State(machine), "c");
            On("next", a, b);
            On("next", b, c);
            machine.InitialState = a;

            machine.Start();
            Post("next");
            Assert.Equal(new AbstractState[] { b }, machine.ActiveStates);

            log.Clear();
            Post("unknown");
            Assert.Equal(new AbstractState[] { b }, machine.ActiveStates);
            Assert.Empty(log);

            Post("next");
            Assert.Equal(new AbstractState[] { c }, machine.ActiveStates);
            Assert.Equal(new[] { "b exited", "c entering", "c entered" }, log);
        }

        [Fact]
        public void AnEventPostedWhileStoppedIsHandledAtTheStartUnlessStopDropsIt()
        {
            var a = Watch(new State(machine), "a");
            var b = Watch(new State(machine), "b");
            On("next", a, b);
            machine.InitialState = a;

            Post("next");
            Assert.Empty(log);
            machine.Start();
            Assert.Equal(new AbstractState[] { b }, machine.ActiveStates);
            Assert.Equal(new[] { "a entering", "a entered", "a exited", "b entering", "b entered" }, log);

            machine.Stop();
            Post("next");
            machine.Stop();
            machine.Start();
            Assert.Equal(new AbstractState[] { a }, machine.ActiveStates);
        }

        [Fact]
        public void AnimatedTransitionEntersWhenItsAnimationEnds()
        {
            var a = Watch(new State(machine), "a");
            var b = Watch(new State(machine), "b");
            On("go", a, b).Animation = new EmptyAction().WithDuration(100);
            machine.InitialState = a;
            machine.Start();

            Post("go");
            Assert.Equal(StateStatus.Entering, b.Status);

            clock.Frame(16);
            clock.Frame(60);
            Assert.Equal(StateStatus.Entering, b.Status);

            clock.Frame(60);
            Assert.Equal(StateStatus.Entered, b.Status);
        }

        [Fact]
        public void LeavingAStateStillBeingEnteredInterruptsItsTransition()
        {
            var a = Watch(new State(machine), "a");
            var b = Watch(new State(machine), "b");
            var go = On("go", a, b);
            go.Animation = new EmptyAction().WithDuration(100);
            bool interrupted = false, finished = false;
            go.Interrupted += () => interrupted = true;
            go.Finished += () => finished = true;
            On("back", b, a);
            machine.InitialState = a;
            machine.Start();

            log.Clear();
            Post("go");
            Post("back");
            clock.Frame(16);
            clock.Frame(200);

            Assert.True(interrupted);
            Assert.False(finished);
            Assert.Equal(new[] { "a exited", "b entering", "b exited", "a entering", "a entered" }, log);
        }

        [Fact]
        public void EventPostedDuringATransitionWaitsForItToFinish()
        {
            var a = Watch(new State(machine), "a");
            var b = Watch(new State(machine), "b");
            var c = Watch(new State(machine), "c");
            On("next", a, b).Finished += () => Post("again");
            On("again", b, c);
            machine.InitialState = a;
            machine.Start();

            log.Clear();
            Post("next");

            Assert.Equal(new AbstractState[] { c }, machine.ActiveStates);
            Assert.Equal(new[] { "a exited", "b entering", "b entered", "b exited", "c entering", "c entered" }, log);
        }

        [Fact]
        public void OuterTransitionExitsInnerStatesFirst()
        {
            var outer = Watch(new State(machine), "outer");
            var inner = Watch(new State(outer), "inner");
            var final = Watch(new FinalState(outer), "final");
            var other = Watch(new State(machine), "other");
            outer.InitialState = inner;
            machine.InitialState = outer;
            On("finish", inner, final);
            On("leave", outer, other);
            int outerFinished = 0;
            outer.Finished += () => outerFinished++;

            machine.Start();
            Assert.Equal(new AbstractState[] { inner }, outer.ActiveStates);

            Post("finish");
            Assert.Equal(1, outerFinished);

            log.Clear();
            Post("leave");
            Assert.Equal(new AbstractState[] { other }, machine.ActiveStates);
            Assert.Equal(new[] { "final exited", "outer exited", "other entering", "other entered" }, log);
        }

        class Sender
        {
            public event Action Clicked;

            public bool Subscribed
            {
                get { return Clicked != null; }
            }

            public void Click()
            {
                if (Clicked != null)
                    Clicked();
            }
        }

        [Fact]
        public void ActionTransitionListensToItsSenderWhileItsStateIsActive()
        {
            var sender = new Sender();
            var a = new State(machine);
            var b = new State(machine);
            a.AddTransition(sender, "Clicked", b);
            machine.InitialState = a;
            Assert.False(sender.Subscribed);

            machine.Start();
            Assert.True(sender.Subscribed);

            sender.Click();
            Assert.Equal(new AbstractState[] { b }, machine.ActiveStates);
            Assert.False(sender.Subscribed);
        }
    }
}
