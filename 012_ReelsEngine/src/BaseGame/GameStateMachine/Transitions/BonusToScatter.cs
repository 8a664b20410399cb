/*
 * Fires on any scatter response and posts nothing afterward. Each other BonusTo transition shown
 * rejects IsScatter, so among them only this one accepts such responses.
 */
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
    public class BonusToScatter<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusToScatter(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            return re.Response.IsScatter;
        }
    }
}
