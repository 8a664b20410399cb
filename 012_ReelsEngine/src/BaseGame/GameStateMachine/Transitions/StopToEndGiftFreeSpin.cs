/*
 * Gift counterpart of ending a free-spin round from stop.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class StopToEndGiftFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public StopToEndGiftFreeSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// Needs current Count 0, previous Count above 0, IsGift true on the current response, and
		/// neither bonus nor scatter. For example, previous 3 and current 0 gives true.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.IsBonus && !re.Response.IsScatter && re.Response.FreeSpins.Count == 0 &&
				PreviousResponse.FreeSpins.Count > 0 && re.Response.FreeSpins.IsGift;
		}
	}
}
