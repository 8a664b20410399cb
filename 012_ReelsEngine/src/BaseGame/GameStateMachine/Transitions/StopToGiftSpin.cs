/*
 * Gift counterpart of StopToFreeSpin: continues a gift round that is not beginning and has spins
 * left, with no bonus or scatter, and posts a new SpinEvent.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using Evtero.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class StopToGiftSpin<TResponse> : RepostResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		public StopToGiftSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		/// <summary>
		/// Queues a fresh SpinEvent on the state machine.
		/// </summary>
		protected override void RepostEvent()
		{
			StateMachine.PostEvent(new SpinEvent());
		}

		/// <summary>
		/// Count 0 fails here. If the previous response had spins, that case matches
		/// StopToEndGiftFreeSpin instead.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.IsBonus && !re.Response.IsScatter && !re.Response.FreeSpins.IsBegin &&
				re.Response.FreeSpins.IsGift && re.Response.FreeSpins.Count > 0;
		}
	}
}
