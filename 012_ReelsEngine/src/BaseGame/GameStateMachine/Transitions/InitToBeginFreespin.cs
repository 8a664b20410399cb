/*
 * A response transition that fires on a non-bonus response that opens a non-gift free spin run. It
 * posts nothing after firing.
 */
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
    public class InitToBeginFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public InitToBeginFreeSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder) 
            : base(targetState, responseHolder)
        {}

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // All four must hold: a non-gift, non-bonus response with Count 4 and IsBegin true
            // passes, while the same response flagged IsBonus fails.
            return re.Response.FreeSpins.Count > 0 
                && !re.Response.FreeSpins.IsGift
                && !re.Response.IsBonus
                && re.Response.FreeSpins.IsBegin;
        }
	}
}
