/*
 * Matches a response that starts a gifted free-spin round, with no bonus and no scatter.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class MakeRequestToStopBeginGift<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public MakeRequestToStopBeginGift(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// Mirrors the non-gift begin test except that IsGift must be true. Example: IsBegin true,
		/// IsGift true, IsBonus false and IsScatter false gives true.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.IsBonus && !re.Response.IsScatter &&
				re.Response.FreeSpins.IsBegin && re.Response.FreeSpins.IsGift;
		}
	}
}
