/*
 * Transition that reacts to a StopEvent: the event filter accepts only stop events, the response
 * check accepts any response, and taking the transition posts a new StopEvent.
 */
using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra;
using ReelsEngine.BaseGame.GameStateMachine.Events;


namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	public class StopToImmediatelyStop<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
	{
		public StopToImmediatelyStop(AbstractState targetState, ResponseHolder<TResponse> responseHolder)
			: base(targetState, responseHolder)
		{
		}

		/// <summary>
		/// Queues a fresh StopEvent on the state machine.
		/// </summary>
		protected override void RepostEvent()
		{
			StateMachine.PostEvent(new StopEvent());
		}

		/// <summary>
		/// The as-cast succeeds for StopEvent and any subclass of it, so only those events return
		/// true and every other event returns false.
		/// </summary>
		protected override bool EventTest(Event e)
		{
			bool result = false;
			if (e as StopEvent != null)
			{
				result = true;
			}
			return result;
		}

		protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
		{
			// Every response passes, so the event type alone decides.
			return true;
		}
	}
}
