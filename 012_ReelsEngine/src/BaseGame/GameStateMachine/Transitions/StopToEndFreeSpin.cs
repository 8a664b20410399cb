/*
 * Transition from stop that ends a non-gift free-spin round after the last free spin: the current
 * count is 0, the previous count is positive, and there is no bonus or scatter.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class StopToEndFreeSpin<TResponse>: ResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		public StopToEndFreeSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// Example: previous Count 1, current Count 0 and IsGift false gives true. The gift flag is
		/// read from the current response, not the previous one.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.IsBonus && !re.Response.IsScatter && re.Response.FreeSpins.Count == 0 &&
				PreviousResponse.FreeSpins.Count > 0 && !re.Response.FreeSpins.IsGift;
		}
	}
}
