/*
 * A repost transition for any non-scatter gift free spin response. Once it finishes, it posts a
 * SpinEvent.
 */
using Evtero;
using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
    public class BonusToGiftSpin<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusToGiftSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }

        protected override void RepostEvent()
        {
            StateMachine.PostEvent(new SpinEvent());
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // IsBegin is not tested, so both the first and later responses of a gift run, with any
            // positive Count, take this transition.
            return !re.Response.IsScatter && re.Response.FreeSpins.Count > 0 && re.Response.FreeSpins.IsGift;
        }
    }
}
