/*
 * An AbstractTransition that sets its target state and, after the base finishing step, calls
 * RepostEvent to post a follow-up event.
 */
using Evtero.States;

namespace ReelsEngine.BaseGame.GameStateMachine.Transitions.Infra
{
    public abstract class RepostTransition : AbstractTransition
    {
        protected RepostTransition(AbstractState targetState)
        {
            TargetState = targetState;
        }

        protected override void OnFinished()
        {
            base.OnFinished();
            RepostEvent();
        }

        protected abstract void RepostEvent();
    }
}
