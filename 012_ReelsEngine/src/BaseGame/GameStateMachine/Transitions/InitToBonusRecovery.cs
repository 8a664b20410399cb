/*
 * Transition from init to bonus recovery, taken when the response is flagged as a bonus.
 */
using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class InitToBonusRecovery<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public InitToBonusRecovery(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// Only IsBonus is read. A bonus response that still carries pending free spins matches
		/// here too.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> e)
		{
			return e.Response.IsBonus;
		}
	}
}
