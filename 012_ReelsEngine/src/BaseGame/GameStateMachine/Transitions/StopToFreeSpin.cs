/*
 * Transition from stop that continues an ongoing non-gift free-spin round and posts a new
 * SpinEvent through the repost hook.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using Evtero.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class StopToFreeSpin<TResponse> : RepostResponseTransition<TResponse>
		where TResponse : SpinResponse
	{
		public StopToFreeSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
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
		/// Requires free spins left on the current response. Example: Count 5 with IsBegin, IsGift,
		/// bonus and scatter all false gives true. Count 0 instead falls to the end-of-round or
		/// regular-spin tests.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.IsBonus && !re.Response.IsScatter && re.Response.FreeSpins.Count > 0 &&
				!re.Response.FreeSpins.IsBegin && !re.Response.FreeSpins.IsGift;
		}
	}
}
