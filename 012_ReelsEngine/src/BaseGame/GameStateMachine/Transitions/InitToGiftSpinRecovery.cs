/*
 * Transition from init to gift-spin recovery, for a response that has free spins left, is marked
 * as a gift and is not a bonus.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class InitToGiftSpinRecovery<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public InitToGiftSpinRecovery(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// Unlike the non-gift recovery test, IsBegin is not checked, so a gift round that is just
		/// beginning also matches.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
            return re.Response.FreeSpins.Count > 0 && re.Response.FreeSpins.IsGift && !re.Response.IsBonus;
		}
	}
}
