/*
 * A response state whose exit handling is skipped when the machine leaves it on a StopEvent.
 */
using Evtero;
using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.States
{
    public class StopState<TResponse> : ResponseState<TResponse> where TResponse : SpinResponse
    {
        public StopState(State parent, FastString id, ResponseHolder<TResponse> responseHolder) : base(parent, id, responseHolder)
        {}

        protected override void OnExit(Event e)
        {
            // On a StopEvent, neither the base exit nor ParamedExited runs; any other event exits
            // normally.
            if (!(e is StopEvent))
            {
                base.OnExit(e);
            }
        }
    }
}
