/*
 * A repost transition that fires on a response with free spins remaining. Once it finishes, it
 * posts a SpinEvent.
 */
using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
    public class FreeSpinRecoveryToFreeSpin<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public FreeSpinRecoveryToFreeSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
            : base(targetState, responseHolder)
        {
        }

        protected override void RepostEvent()
        {
            StateMachine.PostEvent(new SpinEvent());
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // Neither IsGift nor IsBegin is checked: any positive Count passes, and a Count of 0
            // leaves the event to other transitions.
            return re.Response.FreeSpins.Count > 0;
        }
    }
}
