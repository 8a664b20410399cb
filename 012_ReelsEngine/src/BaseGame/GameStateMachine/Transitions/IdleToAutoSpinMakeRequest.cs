using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	/// <summary>
	/// A transition from the Idle state to the request state on an auto spin.
	/// </summary>
	public class IdleToAutoSpinMakeRequest : AbstractTransition
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public IdleToAutoSpinMakeRequest(AbstractState targetState)
		{
			TargetState = targetState;
		}

		/// <summary>
		/// Test Event.
		/// </summary>
		protected override bool EventTest(Event e)
		{
		    // Only an AutoSpinEvent, or a subtype of it, matches here. Every other event leaves
		    // this transition idle.
		    bool result = false;

			AutoSpinEvent spin = e as AutoSpinEvent;
            if (spin != null)
            {
				result = true;
            }
		    return result;
		}
	}
}
