/*
 * Matches an ongoing non-gift free-spin round: the begin and gift flags are both unset, and free
 * spins remain now or remained on the previous response.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class MakeRequestToStopFreeSpin<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public MakeRequestToStopFreeSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// Checking PreviousResponse catches the last spin: Count 0 now with Count 1 before still
		/// returns true. IsBonus and IsScatter are not read.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.FreeSpins.IsBegin && !re.Response.FreeSpins.IsGift &&
				(re.Response.FreeSpins.Count > 0 || PreviousResponse.FreeSpins.Count > 0);
		}
	}
}
