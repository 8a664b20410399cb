/*
 * Matches a plain spin: no bonus, no scatter, and no free spins on either this response or the
 * previous one.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class MakeRequestToStopRegularSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public MakeRequestToStopRegularSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// Requiring the previous count to be 0 keeps the final spin of a free-spin round out of
		/// this case. That spin satisfies the free-spin or gift test instead.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.IsBonus && !re.Response.IsScatter &&
				re.Response.FreeSpins.Count == 0 && PreviousResponse.FreeSpins.Count == 0;
		}
	}
}
