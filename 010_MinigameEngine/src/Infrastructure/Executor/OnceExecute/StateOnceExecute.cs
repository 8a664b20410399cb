/*
 * Drives a state machine into a target state a set number of times. It detects each end through
 * the state's enter action, or through its Finished event when there is no enter action. Between
 * repeats it sends the machine back to its initial state. Done is raised after the last end, and
 * when loop is set the machine then returns to the initial state too.
 */
using Evtero;
using Evtero.Actions;
using Evtero.Events;
using Evtero.States;

namespace MinigameEngine.Infrastructure.Executor.OnceExecute
{
    internal class StateOnceExecute : BaseOnceExecute
    {
        private readonly bool _isLoop;
        protected readonly StateMachine Machine;
        protected readonly State State;

        /// <summary>
        /// Holds the runs remaining. A negative value is never decremented, so the state repeats
        /// without end and Done never fires. A starting value of 0 becomes -1 in InternalStart and
        /// behaves the same way.
        /// </summary>
        private int _iteration;

        public StateOnceExecute(StateMachine machine, State state, bool loop, bool isInitial, int iteration) : base(isInitial)
        {
            _isLoop = loop;
            Machine = machine;
            State = state;
            _iteration = iteration;
        }

        public override void Dispose()
        {
            Unsubscribe(State);
            _iteration = 0;
            base.Dispose();
        }

        protected override void InternalStart()
        {
            if (_iteration >= 0)
            {
                // For example, iteration 3 becomes 2 here; ReturnToInitial lowers it to 1 and then
                // 0 on the next two ends, and the third end raises Done.
                _iteration--;
            }
            Subscribe(State);
            StartCore();
        }

        protected virtual void StartCore()
        {
            // If the machine is already in the state, that counts as an immediate end instead of
            // posting an event.
            if (Machine.ActiveStates.Contains(State))
            {
                StateEnded();
                return;
            }

            Machine.PostEvent(new ParamEvent<FastString>(State.Id));
        }

        private void ReturnToInitial()
        {
            // Posts the initial state, then posts the target again only while runs remain.
            Machine.PostEvent(new ParamEvent<FastString>(Machine.InitialState.Id));
            if (_iteration != 0)
            {
                if (_iteration >= 0)
                {
                    _iteration--;
                }
                Machine.PostEvent(new ParamEvent<FastString>(State.Id));
            }
        }

        protected void StateEnded()
        {
            if (_iteration == 0)
            {
                // Unsubscribed first, so later ends of the state no longer reach this executor.
                Unsubscribe(State);
                RaiseDoneEvent();
                if (_isLoop)
                {
                    ReturnToInitial();
                }
            }
            else
            {
                ReturnToInitial();
            }
        }

        private void Subscribe(State state)
        {
            // Subscribe and Unsubscribe take the same branch, so the state's EnterAction must not
            // change between the two calls.
            if (state.EnterAction != null)
            {
                ((AbstractAction)state.EnterAction).Done += StateEnded;
            }
            else
            {
                state.Finished += StateEnded;
            }
        }

        private void Unsubscribe(State state)
        {
            if (state.EnterAction != null)
            {
                ((AbstractAction)state.EnterAction).Done -= StateEnded;
            }
            else
            {
                state.Finished -= StateEnded;
            }
        }
    }
}
