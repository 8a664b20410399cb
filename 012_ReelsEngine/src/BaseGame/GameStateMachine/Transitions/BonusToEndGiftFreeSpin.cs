/*
 * Gift counterpart of BonusToEndFreeSpin: it fires when a non-scatter gift response has zero free
 * spins after a previous response that had some.
 */
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
    public class BonusToEndGiftFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusToEndGiftFreeSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // Gift and non-gift endings are told apart only by the current response's IsGift flag;
            // the first response, with no previous, never matches.
            return !re.Response.IsScatter 
                && PreviousResponse != null
                && PreviousResponse.FreeSpins.Count > 0 
                && re.Response.FreeSpins.Count == 0
                && re.Response.FreeSpins.IsGift;
        }
    }
}
