/*
 * Transition from init to idle when the response is neither a bonus nor carrying free spins.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class InitToIdle<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public InitToIdle(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// Count 0 with IsBonus false returns true. IsScatter and IsGift are not read, so a scatter
		/// response with no free spins also matches.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
            return !re.Response.IsBonus && re.Response.FreeSpins.Count == 0;
		}
	}
}
