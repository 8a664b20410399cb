/*
 * A plain response transition that fires when the event's response is flagged as bonus. It posts
 * nothing after firing.
 */
using Evtero;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	/// <summary>
	/// A transition from one state to another.
	/// </summary>
    public class BonusRecoveryToBonus<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public BonusRecoveryToBonus(AbstractState targetState, ResponseHolder<TResponse> responseHolder) 
            : base(targetState, responseHolder)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // BonusRecoveryToInit tests the negation of this flag, so the two tests are
            // complementary for any response.
            return re.Response.IsBonus;
        }
	}
}
