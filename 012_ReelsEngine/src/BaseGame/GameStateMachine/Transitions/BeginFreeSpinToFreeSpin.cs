/*
 * A repost transition taken on a ResponseEvent with non-gift free spins remaining. Once it
 * finishes, it posts a SpinEvent, not the response.
 */
using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
    public class BeginFreeSpinToFreeSpin<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BeginFreeSpinToFreeSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }

        protected override void RepostEvent()
        {
            StateMachine.PostEvent(new SpinEvent());
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // Count 3 with IsGift false passes; Count 0 fails whatever the gift flag, and a gift
            // response goes to BeginGiftSpinToGiftSpin.
            return re.Response.FreeSpins.Count > 0 && !re.Response.FreeSpins.IsGift;
        }
    }
}
