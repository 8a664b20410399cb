/*
 * Gift version of ending a free-spin round from scatter; the test is the same except that IsGift
 * must be true.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class ScatterToEndGiftFreespin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public ScatterToEndGiftFreespin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// Example: previous Count 2, current Count 0, IsGift true and IsBonus false gives true. A
		/// null PreviousResponse short-circuits to false before FreeSpins is read.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.IsBonus && PreviousResponse != null && PreviousResponse.FreeSpins.Count > 0 &&
				re.Response.FreeSpins.Count == 0 && re.Response.FreeSpins.IsGift;
		}
	}
}
