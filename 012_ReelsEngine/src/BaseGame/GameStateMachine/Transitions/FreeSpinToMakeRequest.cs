using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	/// <summary>
	/// A transition from the free spin state to the request state.
	/// </summary>
    public class FreeSpinToMakeRequest : AbstractTransition
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public FreeSpinToMakeRequest(AbstractState targetState)
        {
            TargetState = targetState;
        }

        /// <summary>
        /// Test Event.
        /// </summary>
        protected override bool EventTest(Event e)
        {
            // Any SpinEvent matches, including those posted by the free-spin repost transitions.
            // Other events are ignored.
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
