/*
 * A repost transition that fires on a non-bonus response. Without a RepostEvent override, it posts
 * a new ResponseEvent built from the holder's CurrentResponse once it finishes.
 */
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
    public class BonusRecoveryToInit<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusRecoveryToInit(AbstractState targetState, ResponseHolder<TResponse> responseHolder) 
            : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return !re.Response.IsBonus;
        }
	}
}
