using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	/// <summary>
	/// A transition from the gift spin state to the request state.
	/// </summary>
    public class GiftSpinToMakeRequest : AbstractTransition
	{
		/// <summary>
		/// Constructor.
		/// </summary>
        public GiftSpinToMakeRequest(AbstractState targetState)
		{
			TargetState = targetState;
		}

		/// <summary>
		/// Test Event.
		/// </summary>
		protected override bool EventTest(Event e)
		{
		    // Any SpinEvent matches, including those posted by the gift repost transitions.
		    bool result = false;

            //SpinEvent
		    SpinEvent spin = e as SpinEvent;
            if (spin != null)
            {
				result = true;
            }
		    return result;
		}
	}
}
