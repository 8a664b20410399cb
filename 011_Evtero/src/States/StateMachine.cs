using System;
using System.Collections.Generic;
using System.Reflection;
using Evtero.Events;

namespace Evtero.States
{
    /// <summary>
    /// The root state of a hierarchy of states. Posted events are handled one at a time: an event
    /// posted while another is handled waits its turn. For each active innermost state, the first
    /// transition of it or of its nearest ancestor that accepts the event fires; an event no
    /// transition accepts changes nothing.
    /// </summary>
    /// <remarks>
    /// A transition exits the source side (innermost first), enters the states down to the target
    /// and the target's initial states (Entering), then triggers the transition. The entered states
    /// become Entered when the transition finishes: at once, or when its animation is done. Exiting
    /// a state that a transition is still entering interrupts that transition. An ActionTransition
    /// with GenerateEvent listens to its sender's event while its source state is active.
    /// </remarks>
    public class StateMachine : State
    {
        /// <summary>A transition triggered and not yet finished, with the states it is entering.</summary>
        class PendingTransition
        {
            public AbstractTransition Transition;
            public Event Event;
            public List<AbstractState> Entering;
            public Action Finished;
        }

        readonly IFramePulse framePulse;
        MachineState machineState;
        bool processing;
        readonly Queue<Event> events = new Queue<Event>();
        readonly List<PendingTransition> pending = new List<PendingTransition>();
        readonly Dictionary<ActionTransition, Delegate> actionHandlers = new Dictionary<ActionTransition, Delegate>();

        public StateMachine(IFramePulse framePulse)
            : this(framePulse, ChildMode.Exclusive)
        {
        }

        public StateMachine(IFramePulse framePulse, ChildMode mode)
            : base(null, mode)
        {
            this.framePulse = framePulse;
            machineState = MachineState.NotRunning;
        }

        /// <summary>Raised for each event as the running machine takes it up.</summary>
        public event Action<Event> EventPosted;

        /// <summary>Drives the animations of states and transitions.</summary>
        public IFramePulse FramePulse
        {
            get { return framePulse; }
        }

        /// <summary>
        /// Enters the machine and its initial states, then handles the events posted while it was not
        /// running. Does nothing when running.
        /// </summary>
        public void Start()
        {
            if (machineState == MachineState.Running)
                return;

            machineState = MachineState.Running;
            RunToCompletion(() =>
            {
                var entering = new List<AbstractState>();
                EnterWithChildren(this, null, entering);
                CompleteEntering(entering, null);
            });
        }

        /// <summary>
        /// Exits every active state, the machine last, and drops the events still waiting, those
        /// posted while it was not running too.
        /// </summary>
        public void Stop()
        {
            events.Clear();
            if (machineState != MachineState.Running)
                return;

            machineState = MachineState.NotRunning;
            Exit(this, null);

            // What is left entered no state, so no exit has interrupted it.
            while (pending.Count > 0)
                Interrupt(pending[0]);
        }

        /// <summary>
        /// Posted while the machine is not running, the event waits for its start, handled once the
        /// initial states are entered: a scene object shows the state posted to it before it shows.
        /// </summary>
        public void PostEvent(Event e)
        {
            events.Enqueue(e);
            if (machineState == MachineState.Running)
                RunToCompletion(null);
        }

        /// <summary>Takes a handler made by ActionTransition.CreateHandler off the sender's event.</summary>
        public static void UnsubscribeFromAction(object sender, string actionName, Delegate handler)
        {
            var info = sender.GetType().GetRuntimeEvent(actionName);
            if (info != null)
                info.RemoveEventHandler(sender, handler);
        }

        static void SubscribeToAction(object sender, string actionName, Delegate handler)
        {
            var info = sender.GetType().GetRuntimeEvent(actionName);
            if (info != null)
                info.AddEventHandler(sender, handler);
        }

        /// <summary>
        /// Runs the step, then handles waiting events until none is left. Inside another run the
        /// step runs at once, and the outer run handles the events.
        /// </summary>
        void RunToCompletion(Action step)
        {
            if (processing)
            {
                if (step != null)
                    step();
                return;
            }

            processing = true;
            try
            {
                if (step != null)
                    step();

                while (machineState == MachineState.Running && events.Count > 0)
                {
                    var e = events.Dequeue();
                    if (EventPosted != null)
                        EventPosted(e);
                    HandleEvent(e);
                }
            }
            finally
            {
                processing = false;
            }
        }

        void HandleEvent(Event e)
        {
            var selected = new List<AbstractTransition>();
            SelectTransitions(this, e, selected);

            for (int i = 0; i < selected.Count; i++)
            {
                var transition = selected[i];
                // An earlier transition of this event may have exited the source.
                if (machineState == MachineState.Running && IsActive(transition.SourceState))
                    Fire(transition, e);
            }
        }

        void SelectTransitions(State state, Event e, List<AbstractTransition> selected)
        {
            var active = state.ActiveStates;
            for (int i = 0; i < active.Count; i++)
            {
                var child = active[i];
                var childState = child as State;

                if (childState != null && childState.ActiveStates.Count > 0)
                {
                    SelectTransitions(childState, e, selected);
                    continue;
                }

                var transition = FindTransition(child, e);
                if (transition != null && !selected.Contains(transition))
                    selected.Add(transition);
            }
        }

        /// <summary>The first transition accepting the event, looked for from the state outwards.</summary>
        AbstractTransition FindTransition(AbstractState innermost, Event e)
        {
            for (var state = innermost; state != null && state != this; state = state.ParentState)
            {
                var s = state as State;
                if (s == null)
                    continue;

                var transitions = s.TransitionList;
                for (int i = 0; i < transitions.Count; i++)
                {
                    if (transitions[i].DoEventTest(e))
                        return transitions[i];
                }
            }
            return null;
        }

        void Fire(AbstractTransition transition, Event e)
        {
            var entering = new List<AbstractState>();
            var target = transition.TargetState;

            if (target != null)
            {
                // The nearest state that holds both ends below it; a transition to its own source
                // leaves and enters the source again.
                var domain = transition.SourceState.ParentState;
                while (!IsBelow(target, domain))
                    domain = domain.ParentState;

                Exit(ChildOnPath(domain, transition.SourceState), e);
                EnterPath(domain, target, e, entering);
            }

            // A handler of the states left or entered may have stopped the machine.
            if (machineState != MachineState.Running)
                return;

            var p = new PendingTransition { Transition = transition, Event = e, Entering = entering };
            p.Finished = () => RunToCompletion(() =>
            {
                transition.Finished -= p.Finished;
                pending.Remove(p);
                CompleteEntering(p.Entering, p.Event);
            });
            pending.Add(p);
            transition.Finished += p.Finished;

            transition.DoTrigger(e, true, target != null);
        }

        void Interrupt(PendingTransition p)
        {
            p.Transition.Finished -= p.Finished;
            pending.Remove(p);
            p.Transition.DoInterrupt();
        }

        void Exit(AbstractState state, Event e)
        {
            var s = state as State;
            if (s != null)
            {
                var active = s.ActiveStates;
                for (int i = active.Count - 1; i >= 0; i--)
                {
                    if (i < active.Count)
                        Exit(active[i], e);
                }
            }

            for (int i = pending.Count - 1; i >= 0; i--)
            {
                if (i < pending.Count && pending[i].Entering.Contains(state))
                    Interrupt(pending[i]);
            }

            if (s != null)
                UnsubscribeActions(s);
            if (state.ParentState != null)
                state.ParentState.ActiveStates.Remove(state);

            state.DoExit(e);
        }

        void Enter(AbstractState state, Event e, List<AbstractState> entering)
        {
            if (machineState != MachineState.Running)
                return;

            if (state.ParentState != null)
                state.ParentState.ActiveStates.Add(state);

            var s = state as State;
            if (s != null)
                SubscribeActions(s);

            entering.Add(state);
            state.DoEntering(e);
        }

        /// <summary>Enters the state and then its initial state, or all its children when parallel.</summary>
        void EnterWithChildren(AbstractState state, Event e, List<AbstractState> entering)
        {
            Enter(state, e, entering);

            var s = state as State;
            if (s == null)
                return;

            if (s.ChildMode == ChildMode.Parallel)
            {
                var children = s.Children.ToArray();
                for (int i = 0; i < children.Length; i++)
                    EnterWithChildren(children[i], e, entering);
            }
            else if (s.InitialState != null)
            {
                EnterWithChildren(s.InitialState, e, entering);
            }
        }

        /// <summary>
        /// Enters the states between the domain and the target, outermost first; a parallel state on
        /// the way gets its other children entered too.
        /// </summary>
        void EnterPath(State domain, AbstractState target, Event e, List<AbstractState> entering)
        {
            var path = new List<AbstractState>();
            for (var state = target; state != domain; state = state.ParentState)
                path.Insert(0, state);

            for (int i = 0; i < path.Count - 1; i++)
            {
                var s = (State)path[i];
                Enter(s, e, entering);

                if (s.ChildMode == ChildMode.Parallel)
                {
                    var children = s.Children.ToArray();
                    for (int j = 0; j < children.Length; j++)
                    {
                        if (children[j] != path[i + 1])
                            EnterWithChildren(children[j], e, entering);
                    }
                }
            }

            EnterWithChildren(target, e, entering);
        }

        /// <summary>Entering a final state finishes its parent.</summary>
        void CompleteEntering(List<AbstractState> entering, Event e)
        {
            for (int i = 0; i < entering.Count; i++)
            {
                if (machineState != MachineState.Running)
                    return;

                var state = entering[i];
                state.DoEnter(e);

                if (state is FinalState && state.ParentState != null)
                    state.ParentState.DoFinish();
            }
        }

        void SubscribeActions(State state)
        {
            var transitions = state.TransitionList;
            for (int i = 0; i < transitions.Count; i++)
            {
                var transition = transitions[i] as ActionTransition;
                if (transition == null || !transition.GenerateEvent || actionHandlers.ContainsKey(transition))
                    continue;

                var handler = transition.CreateHandler(this);
                SubscribeToAction(transition.Sender, transition.ActionName, handler);
                actionHandlers.Add(transition, handler);
            }
        }

        void UnsubscribeActions(State state)
        {
            var transitions = state.TransitionList;
            for (int i = 0; i < transitions.Count; i++)
            {
                var transition = transitions[i] as ActionTransition;
                Delegate handler;
                if (transition != null && actionHandlers.TryGetValue(transition, out handler))
                {
                    UnsubscribeFromAction(transition.Sender, transition.ActionName, handler);
                    actionHandlers.Remove(transition);
                }
            }
        }

        bool IsActive(AbstractState state)
        {
            for (; state != this; state = state.ParentState)
            {
                if (state.ParentState == null || !state.ParentState.ActiveStates.Contains(state))
                    return false;
            }
            return true;
        }

        static bool IsBelow(AbstractState state, State ancestor)
        {
            for (var parent = state.ParentState; parent != null; parent = parent.ParentState)
            {
                if (parent == ancestor)
                    return true;
            }
            return false;
        }

        static AbstractState ChildOnPath(State ancestor, AbstractState state)
        {
            while (state.ParentState != ancestor)
                state = state.ParentState;
            return state;
        }
    }
}
