/*
 * Transition from stop into the start of a gift free-spin round, for a response with no bonus and
 * no scatter.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class StopToBeginGiftSpin<TResponse>: ResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		public StopToBeginGiftSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// Differs from StopToBeginFreeSpin only in requiring IsGift true, so at most one of the
		/// two matches a response.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.IsBonus && !re.Response.IsScatter && re.Response.FreeSpins.IsBegin &&
				re.Response.FreeSpins.IsGift;
		}
	}
}
