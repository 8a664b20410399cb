/*
 * Transition from scatter into free spins when the response is not a bonus and has free spins
 * left. Taking it posts a new SpinEvent to the state machine.
 */
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using Evtero.Events;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class ScatterToFreeSpin<TResponse>: RepostResponseTransition<TResponse>
		where TResponse: SpinResponse
	{
		public ScatterToFreeSpin(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{ }

		/// <summary>
		/// Overrides the repost hook so that it queues a fresh SpinEvent.
		/// </summary>
		protected override void RepostEvent()
		{
			StateMachine.PostEvent(new SpinEvent());
		}

		/// <summary>
		/// Neither IsGift nor IsBegin is read, so gift rounds and beginning rounds pass as well.
		/// </summary>
		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			return !re.Response.IsBonus && re.Response.FreeSpins.Count > 0;
		}
	}
}
