/*
 * Transition from stop to bonus whenever the response is flagged as a bonus.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class StopToBonus<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public StopToBonus(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		/// <summary>
		/// Every other stop-state response test shown, apart from StopToImmediatelyStop, requires
		/// IsBonus false, so a bonus response matches this one.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return (re.Response).IsBonus;
		}
	}
}
