/*
 * A response transition whose event test is replaced so that it fires on any StopEvent, not on a
 * ResponseEvent.
 */
using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
    public class ImmediatelyStopToStop<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public ImmediatelyStopToStop(AbstractState targetState, ResponseHolder<TResponse> responseHolder) 
            : base(targetState, responseHolder)
        {
        }

        /// <summary>
        /// Overriding EventTest bypasses ResponseTransition's ResponseEvent cast, so a StopEvent
        /// with no response still matches.
        /// </summary>
        protected override bool EventTest(Event e)
        {
            bool result = false;

            StopEvent spin = e as StopEvent;
            if (spin != null)
            {
                result = true;
            }
            return result;
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // Returns true for any response; ResponseTransition's EventTest, its only caller
            // shown, is replaced above.
            return true;
        }
    }
}
