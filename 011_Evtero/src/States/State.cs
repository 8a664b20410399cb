/*
 * A state that owns its outgoing transitions, tracks its active child states and has an initial
 * child. Its child mode is Exclusive or Parallel, and Exclusive unless given. AddTransition
 * attaches a transition by setting its SourceState, which puts it in this state's transition list.
 * Lookups by Id search that list and, in the collecting overloads, the child states below.
 */
using System;
using System.Collections.Generic;
using Evtero.Actions;
using Evtero.Events;

namespace Evtero.States
{
	/// <summary>
	/// State, which outcomes transitions into other states
	/// </summary>
    public class State: AbstractState
    {
        public event Action Finished;

		public State () : this(null, ChildMode.Exclusive)
		{
		}

		public State (ChildMode mode) : this(null, mode)
		{
		}

		public State (State parent) : this(parent, ChildMode.Exclusive)
		{
		}

		public State (State parent, ChildMode mode) : base(parent)
		{
			childMode = mode;
			activeStates = new List<AbstractState>();
			transitions = new List<AbstractTransition>();
		}

        public void AddTransition (AbstractTransition transition)
        {
			var a = transition as ActionTransition;
			
			// Under a Parallel parent, only transitions that target this state itself are
			// accepted; others are dropped without notice.
			if(ParentState != null && ParentState.ChildMode == ChildMode.Parallel && transition.TargetState != this)
			{
				return;
			}
			
			// ActionTransition's constructor leaves sender and name unset when either argument is
			// null or empty, so such transitions are rejected here.
			if(a != null && (a.Sender == null || string.IsNullOrEmpty(a.ActionName)))
			{
				
				return;
			}
			
			transition.SourceState = this;
        }

		/// <summary>
		/// The transition is returned even when AddTransition rejected it, in which case it has no
		/// SourceState.
		/// </summary>
		public ActionTransition AddTransition(object sender, string actionName, AbstractState targetState)
		{
			var ret = new ActionTransition(sender, actionName, targetState);
			AddTransition(ret);
			
			return ret;
		}

		public ActionTransition AddTransition<T>(object sender, string actionName, AbstractState targetState, T param) where T: IEquatable<T>
		{
			var ret = new ActionTransition<T>(sender, actionName, targetState, param);
			AddTransition(ret);
			
			return ret;
		}

		public List<AbstractTransition> Transitions
		{
			get{return transitions;}
		}

		public AbstractState InitialState
		{
			get{return initialState;}
			// Ignored in Parallel mode, and ignored unless the value is a direct child of this
			// state; null is accepted and clears the initial state.
			set 
			{
				if(this.ChildMode == ChildMode.Parallel)
				{
					return;
				}

				if(value != null && (value.ParentState == null || !value.ParentState.Equals(this)))
				{
					return;					
				}
				initialState = value; 
			}
		}
	
		public ChildMode ChildMode
		{
			get{return childMode;}
		}

		
		/// <summary>
		/// Searches only this state's own transitions, in list order.
		/// </summary>
		public List<AbstractTransition> FindTransitionById(FastString id)
		{
			var ret = new List<AbstractTransition>();
			
			var count = transitions.Count;
			for(int i=0; i < count; ++i)
			{
				if(transitions[i].Id == id)
				{
					ret.Add(transitions[i]);
				}
			}
			
			return ret;
		}
		
		public List<T> FindAllTransitionsById<T>(FastString id)  where T: class
		{
			var ret = new List<T>();
			FindAllTransitionsById(id, ret);
			return ret;
		}

		/// <summary>
		/// Adds this state's matching transitions first, then recurses into child States; children
		/// of other types are skipped.
		/// </summary>
		public void FindAllTransitionsById<T>(FastString id, ICollection<T> collection) where T: class
		{
			var count = transitions.Count;
			for(int i=0;i<count;++i)
	        {	
				var t = transitions[i];
				if(t.Id == id && t is T)
				{
					collection.Add(t as T);
				}
			}
			
			count = Children.Count;
			for(int i=0;i<count;++i)
			{
				var s = Children[i] as State;

				if(s != null)
				{
					s.FindAllTransitionsById(id, collection);
				}
			}
		}
   
        protected virtual void OnFinished ()
        {
            if (Finished != null) {
                Finished ();
            }
        }

		public T FindTransitionById<T>(FastString id)  where T: class
		{			
			// The first of this state's transitions with that id that is a T, or null.
			return FindTransitionById(id).Find(t => t is T) as T;
		}
		
		public List<AbstractState> ActiveStates
		{
			get{return activeStates;}
		}
		
		internal List<AbstractTransition> TransitionList
		{
			get{return transitions;}
		}
		
		internal void DoFinish ()
        {
            OnFinished ();
        }


		private AbstractState initialState;
		private ChildMode childMode;
		private List<AbstractState> activeStates;
		private List<AbstractTransition> transitions;

    }
}
