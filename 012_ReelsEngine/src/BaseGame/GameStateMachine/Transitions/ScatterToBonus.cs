/*
 * Transition from scatter to bonus when the response is flagged as a bonus.
 */
using Evtero.States;
using Evtero.Events;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class ScatterToBonus<TResponse>: ResponseTransition<TResponse> where TResponse: SpinResponse
	{
		public ScatterToBonus(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		/// <summary>
		/// Every other scatter-state test shown requires IsBonus false, so a bonus response matches
		/// only this one.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return re.Response.IsBonus;
		}
	}
}
