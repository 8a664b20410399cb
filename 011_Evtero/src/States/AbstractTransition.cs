using System;
using Evtero.Events;
using Evtero.Actions;

namespace Evtero.States
{
    /// <summary>
    /// Base class for transitions
    /// </summary>
    public abstract class AbstractTransition
    {
		/// <summary>
        /// Triggered, this event allows to run actions, when transition is triggered
		/// </summary>
        public event Action<Event> Triggered;

        public event Action Finished;
        public event Action Interrupted;
        
		protected AbstractTransition ()
		{
		}
		
		protected AbstractTransition (State sourceState)
		{
			SourceState = sourceState;
		}
		
		/// <summary>
		/// Implemented by subclasses to decide whether the given event fires this transition.
		/// </summary>
		protected abstract bool EventTest (Event e);
		

        protected virtual void OnTrigger (Event e)
        {
            if (Triggered != null) {
                Triggered (e);
            }
        }

        protected virtual void OnFinished ()
        {
            if (Finished != null) {
                Finished ();
            }
        }

        protected virtual void OnInterrupted ()
        {
            if (Interrupted != null) {
                Interrupted ();
            }
        }

        /// <summary>
        /// Returns the parent state machine
        /// </summary>
        public StateMachine StateMachine {
            get { return sourceState.StateMachine; }
        }

        /// <summary>
        /// Get or sets the source state, which outcomes this transition
        /// </summary>
        public State SourceState {
            get { return sourceState; }
            // Keeps the source state's transition list in step with this property, so a transition
            // belongs to one state at a time.
            set {

                if (value != sourceState) {
                    if (sourceState != null) {
                        sourceState.TransitionList.Remove (this);
                    }
                    if (value != null) {
                        value.TransitionList.Add (this);
                    } 
                    sourceState = value;
                }
            }
        }

        /// <summary>
        /// Get or set the target state, which gets the being active state, when transition triggers
        /// </summary>
        public AbstractState TargetState { get; set; }

		/// <summary>
		/// Animation to run, during transition
		/// </summary>
        public AbstractIntervalAction Animation { get; set; }

        public FastString Id { get; set; }

        internal bool DoEventTest (Event e)
        {
            return EventTest (e);
        }

        internal void DoTrigger (Event e, bool animated, bool changingState)
        {
			if(activator == null)
			{
				activator = new ActionActivator(this.StateMachine.FramePulse);
			}
			
            // With an animation, Finished is raised only when the animation reports Done.
            // Otherwise Finished is raised right after Triggered.
            if (animated && Animation != null) {
				activator.Action = Animation;
                activator.Start ();
				// Hooked after Start, so this relies on the action not completing synchronously
				// inside Start.
				activator.Action.Done += DoFinish;
								
				OnTrigger (e);
                return;
            } 

			OnTrigger(e);
            DoFinish ();
        } 
				
        internal void DoInterrupt ()
        {		
			if(activator != null && activator.Action != null)
			{
				// Unhooks first so that ending the animation does not also raise Finished.
				activator.Action.Done-=DoFinish;
				activator.End();
			}

            OnInterrupted ();
        }
		
		void DoFinish()
		{
			if(activator != null && activator.Action != null)
			{
				activator.Action.Done-=DoFinish;
			}
			
			OnFinished();
		}        

		private State sourceState;
		private ActionActivator activator;
    }
}
