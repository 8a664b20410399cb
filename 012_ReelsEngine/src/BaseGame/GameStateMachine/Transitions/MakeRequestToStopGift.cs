/*
 * Gift counterpart of the ongoing free-spin test: the round is not beginning, the gift flag is
 * set, and free spins remain now or remained before.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class MakeRequestToStopGift<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public MakeRequestToStopGift(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// Example: current Count 0, IsGift true and previous Count 2 gives true, so the spin that
		/// uses up a gift round still matches.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.FreeSpins.IsBegin && re.Response.FreeSpins.IsGift &&
				(re.Response.FreeSpins.Count > 0 || PreviousResponse.FreeSpins.Count > 0);
		}
	}
}
