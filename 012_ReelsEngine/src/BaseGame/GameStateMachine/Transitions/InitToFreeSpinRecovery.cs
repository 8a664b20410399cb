/*
 * Transition from init to free-spin recovery, for a response that has free spins left that are
 * neither gifted nor just beginning, and that is not a bonus.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class InitToFreeSpinRecovery<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public InitToFreeSpinRecovery(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// Example: Count 4, IsGift false, IsBonus false and IsBegin false gives true. The same
		/// response with IsBegin true gives false.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
            return re.Response.FreeSpins.Count > 0 && !re.Response.FreeSpins.IsGift && !re.Response.IsBonus && !re.Response.FreeSpins.IsBegin;
		}
	}
}
