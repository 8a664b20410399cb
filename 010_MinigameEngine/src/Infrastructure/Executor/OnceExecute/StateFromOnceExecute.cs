/*
 * A state executor that enters its target only while a given source state is active; otherwise it
 * treats the target as already ended.
 */
using Evtero.States;

namespace MinigameEngine.Infrastructure.Executor.OnceExecute
{
    internal class StateFromOnceExecute : StateOnceExecute
    {
        private readonly State _fromState;

        public StateFromOnceExecute(StateMachine machine, State state, State fromState, bool loop, bool isInitial, int iteration) : base(machine, state, loop, isInitial, iteration)
        {
            _fromState = fromState;
        }

        protected override void StartCore()
        {
            // The source check applies only to the first start; repeats driven by StateEnded post
            // the target directly.
            if (Machine.ActiveStates.Contains(_fromState))
            {
                base.StartCore();
            }
            else
            {
                StateEnded();
            }
        }
    }
}
