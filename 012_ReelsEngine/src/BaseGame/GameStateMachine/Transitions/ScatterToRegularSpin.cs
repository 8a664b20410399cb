/*
 * Transition from scatter back to regular spin when the response has neither a bonus nor free
 * spins. The repost behaviour is inherited unchanged.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class ScatterToRegularSpin<TResponse> : RepostResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		public ScatterToRegularSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		/// <summary>
		/// This test ignores PreviousResponse. A Count 0 response after one with free spins also
		/// satisfies the scatter end-of-round tests.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.IsBonus && re.Response.FreeSpins.Count == 0;
		}
	}
}
