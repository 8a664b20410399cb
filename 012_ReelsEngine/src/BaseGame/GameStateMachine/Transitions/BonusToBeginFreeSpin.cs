/*
 * A repost transition for a non-scatter response that opens a non-gift free spin run. Once it
 * finishes, it posts a SpinEvent.
 */
using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
    public class BonusToBeginFreeSpin<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusToBeginFreeSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }

        protected override void RepostEvent()
        {
            StateMachine.PostEvent(new SpinEvent());
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // IsBegin true with Count 5 passes; the same response with IsGift true goes to
            // BonusToGiftSpin instead, and with IsBegin false to BonusToFreeSpin.
            return !re.Response.IsScatter && re.Response.FreeSpins.Count > 0 && re.Response.FreeSpins.IsBegin && !re.Response.FreeSpins.IsGift;
        }
    }
}
