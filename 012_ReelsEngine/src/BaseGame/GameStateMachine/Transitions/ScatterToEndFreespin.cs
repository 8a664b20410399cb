/*
 * Transition from scatter that ends a non-gift free-spin round: the previous response had free
 * spins, the current one has none, and there is no bonus.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class ScatterToEndFreespin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public ScatterToEndFreespin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// PreviousResponse is null-checked before its FreeSpins is read, so with no earlier
		/// response this returns false. Example: previous Count 1, current Count 0 and IsGift false
		/// gives true.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.IsBonus && PreviousResponse != null && PreviousResponse.FreeSpins.Count > 0 &&
				re.Response.FreeSpins.Count == 0 && !re.Response.FreeSpins.IsGift;
		}
	}
}
