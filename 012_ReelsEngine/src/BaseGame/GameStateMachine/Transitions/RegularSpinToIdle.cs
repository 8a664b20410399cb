/*
 * Transition from regular spin to idle when the response carries no free spins.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class RegularSpinToIdle<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public RegularSpinToIdle(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// Only FreeSpins.Count is read, so the bonus and scatter flags do not affect the result.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
            return re.Response.FreeSpins.Count == 0;
		}
	}
}
