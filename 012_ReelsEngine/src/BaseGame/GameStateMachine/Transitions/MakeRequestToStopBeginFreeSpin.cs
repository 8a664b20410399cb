/*
 * Matches a response that starts a non-gift free-spin round, provided it is neither a bonus nor a
 * scatter.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class MakeRequestToStopBeginFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public MakeRequestToStopBeginFreeSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// FreeSpins.Count is not read, so IsBegin alone marks the start. The gift-flag check is
		/// the only difference from the gift-begin test, so the two never both match.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.IsBonus && !re.Response.IsScatter &&
				re.Response.FreeSpins.IsBegin && !re.Response.FreeSpins.IsGift;
		}
	}
}
