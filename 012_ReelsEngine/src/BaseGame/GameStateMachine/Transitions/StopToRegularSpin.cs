/*
 * Transition from stop back to regular spin for a plain result: no bonus, no scatter, and no free
 * spins now or on the previous response.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using Evtero.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class StopToRegularSpin<TResponse> : RepostResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		public StopToRegularSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		/// <summary>
		/// A current count of 0 with a positive previous count fails here and is taken by the
		/// end-of-round tests instead.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.IsBonus && !re.Response.IsScatter && re.Response.FreeSpins.Count == 0 &&
				PreviousResponse.FreeSpins.Count == 0;
		}
	}
}
