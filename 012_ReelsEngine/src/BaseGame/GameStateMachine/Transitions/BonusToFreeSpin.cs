/*
 * A repost transition for a non-scatter response that continues a non-gift free spin run. Once it
 * finishes, it posts a SpinEvent.
 */
using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
    public class BonusToFreeSpin<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusToFreeSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }

        protected override void RepostEvent()
        {
            StateMachine.PostEvent(new SpinEvent());
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // This differs from BonusToBeginFreeSpin only in requiring IsBegin false: a response
            // with Count 2 and IsBegin false lands here, while the run's first response goes
            // there.
            return !re.Response.IsScatter && re.Response.FreeSpins.Count > 0 && !re.Response.FreeSpins.IsBegin && !re.Response.FreeSpins.IsGift;
        }
    }
}
