using Evtero.Events;
using Evtero.States;
using ReelsEngine.BaseGame.GameStateMachine.Events;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions
{
	/// <summary>
	/// A transition from the Idle state to the request state.
	/// </summary>
    public class IdleToMakeRequest : AbstractTransition
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public IdleToMakeRequest(AbstractState targetState)
        {
            TargetState = targetState;
        }

        /// <summary>
        /// Test Event.
        /// </summary>
        protected override bool EventTest(Event e)
        {
            // Only a SpinEvent, or a subtype of it, starts a request from this state. Other events
            // are ignored.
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
