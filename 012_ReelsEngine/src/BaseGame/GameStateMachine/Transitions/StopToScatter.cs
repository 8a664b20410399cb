/*
 * Transition from stop into scatter when the response is a scatter and not a bonus.
 */
using Evtero.States;
using Evtero.Events;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class StopToScatter<TResponse>: ResponseTransition<TResponse>
		where TResponse: SpinResponse
	{
		public StopToScatter(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		/// <summary>
		/// Free-spin fields are not read. Every other stop-state test requires IsScatter false,
		/// except StopToImmediatelyStop and StopToBonus, so a non-bonus scatter matches here.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.IsBonus && re.Response.IsScatter;
		}
	}
}
