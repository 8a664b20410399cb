/*
 * Keeps states in a parent/child tree and drives each state's lifecycle. Changing ParentState
 * updates both parents' child lists, and lookups by Id walk the tree depth first. The internal
 * DoEntering, DoEnter and DoExit calls set Status and raise the matching event. They also start or
 * end the state's animations on one activator, created on first use from the owning state
 * machine's frame pulse.
 */
using System;
using System.Collections.Generic;
using Evtero.Actions;
using Evtero.Events;
using System.Linq;

namespace Evtero.States
{
    /// <summary>
    /// Base class for states and transitions
    /// </summary>
    public abstract class AbstractState
    {
		public event Action Entering;
		public event Action Entered;
		public event Action Exited;

		protected AbstractState ()
		{
			children = new List<AbstractState>();
		}

		protected AbstractState (State parent):this()
		{
			ParentState = parent;
		}

        protected virtual void OnEntering (Event e)
        {
            Status = StateStatus.Entering;
            if (Entering != null) {
                Entering ();
            }
        }

        protected virtual void OnEntered (Event e)
        {
            Status = StateStatus.Entered;
            if (Entered != null) {
                Entered ();
            }
        }

        protected virtual void OnExit (Event e)
        {
            Status = StateStatus.Exited;

            if (Exited != null) {
                Exited ();
            }
        }

        /// <summary>
        /// Returns the parent state machine
        /// </summary>
        public StateMachine StateMachine {
            // Climbs the parents to the nearest StateMachine. A machine returns itself only when
            // it has no parent, and the result is null when no ancestor is a machine.
            get {

				StateMachine machine = null;

				var state = parentState;
				if(state == null && this is StateMachine)
				{
					machine = this as StateMachine;
				}
				else
				{
					while(state != null)
					{
						if(state is StateMachine)
						{
							machine = state as StateMachine;
							break;
						}
						
						state = state.parentState;
					}
				}
				
				return machine;
			}
        }

        /// <summary>
        /// Get or set the parent state
        /// </summary>
        public State ParentState {
            get { return parentState; }
            // Moving a state also takes it out of the old parent's ActiveStates and clears that
            // parent's InitialState if it pointed here, so the old parent keeps no link to it.
            set {
                if (value != parentState) {
                    if (parentState != null) {
                        parentState.children.Remove (this);
						parentState.ActiveStates.Remove(this);

						if(parentState.InitialState == this)
						{
							parentState.InitialState = null;
						}
                    }
					
					if(value != null)
					{
						value.children.Add (this);
					}
                    parentState = value;
                }
            }
        }

		public List<AbstractState> Children
		{
			get { return children; }
		}
        /// <summary>
        /// Get or set the entering animation of current state
        /// </summary>
        public AbstractIntervalAction EnteringAction { get; set; }

        /// <summary>
        /// Get or set the entered animation of current state
        /// </summary>
        public AbstractIntervalAction EnterAction { get; set; }

        /// <summary>
        /// Gets or sets the string id for current state
        /// </summary>
        public FastString Id { get; set; }

        /// <summary>
        /// Gets the current status of State
        /// </summary>
        public StateStatus Status { get; set; }


		/// <summary>
		/// Searches in preorder: this state first, then each child subtree in list order. The first
		/// match wins, and null means no match.
		/// </summary>
		public AbstractState FindStateById(FastString id)
		{
			if(Id == id)
			{
				return this;
			}
			
			AbstractState ret = null;
			
			var count = children.Count;
			
			for(int i=0;  i < count; ++i)
			{
				ret = children[i].FindStateById(id);
				if(ret != null)
				 {
				 	break;
				 }
			}
					
			return ret;
		}
		
		public T FindStateById<T>(FastString id) where T: class
		{
			return FindStateById(id) as T;
		}

		public List<T> FindAllStatesById<T>(FastString id) where T: class
		{
			var ret = new List<T>();
			
			FindAllStatesById<T>(id, ret);
			return ret;
		}

		/// <summary>
		/// Collects, in preorder, every state in the subtree (this one included) whose Id matches
		/// and whose type is T.
		/// </summary>
		public void FindAllStatesById<T>(FastString id, ICollection<T> collection) where T: class
		{
						
			if(Id == id && this is T)
			{
				collection.Add(this as T);
			}

			var count = children.Count;
			for(int i=0; i < count; ++i)
			{
				var a = children[i];


				a.FindAllStatesById(id, collection);
			}
			
		}

        /// <summary>
        /// The state must sit under a StateMachine, because the activator takes that machine's
        /// FramePulse. EnteringAction and EnterAction share this activator, so DoEnter reassigns
        /// the action that DoEntering set.
        /// </summary>
        internal void DoEntering (Event e)
        {
			if(activator == null)
			{
				activator = new ActionActivator(this.StateMachine.FramePulse);
			}
			
			if (EnteringAction != null) {

				activator.Action = EnteringAction;
                activator.Start ();
            }

            OnEntering (e);
        }

        internal void DoEnter (Event e)
        {
			if(activator == null)
			{
				activator = new ActionActivator(this.StateMachine.FramePulse);
			}
            if (EnterAction != null) {
                activator.Action = EnterAction;
                activator.Start ();
            }

            OnEntered (e);
        }

        internal void DoExit (Event e)
        {
            // Only an action that is still running is ended; Exited fires either way.
            if (activator != null && activator.Action != null && !activator.Action.IsDone) {
                activator.End ();
            }
				
			OnExit (e);
        }
        

		public override string ToString()
		{
			return string.Format("{0} (Id: '{1}', Child states: [{2}])", 
				this.GetType().Name, Id, 
			                     Children != null ? 
				                 string.Join(",", this.Children.Select(s => s.Id)) : "[]");
		}
		
		
		private State parentState;
		private List<AbstractState> children;
		
		private ActionActivator activator;
    }
}
