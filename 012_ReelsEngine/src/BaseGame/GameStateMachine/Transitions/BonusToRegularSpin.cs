/*
 * A repost transition taken when neither the previous nor the current response has free spins. It
 * reposts the holder's CurrentResponse as a ResponseEvent.
 */
using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
    public class BonusToRegularSpin<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusToRegularSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // Scatter responses are rejected first.
            if (re.Response.IsScatter)
                return false;
            
            // A null previous response counts as having no free spins. A previous Count of 2 with
            // a current Count of 0 fails here and matches an end-free-spin transition.
            return (PreviousResponse == null || PreviousResponse.FreeSpins.Count == 0) && re.Response.FreeSpins.Count == 0;
        }
	}
}
