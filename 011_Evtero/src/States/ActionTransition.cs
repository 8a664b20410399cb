using System;
using Evtero.Events;

namespace Evtero.States
{
	/// <summary>
	/// Two transitions are equal when they share a sender and an action name. Both must be
	/// non-null, or Equals and GetHashCode throw.
	/// </summary>
	public class ActionTransitionComparer: System.Collections.Generic.IEqualityComparer<ActionTransition>
	{

		#region IEqualityComparer implementation
		public bool Equals (ActionTransition x, ActionTransition y)
		{
			return x.Sender == y.Sender && string.Equals(x.ActionName, y.ActionName);
		}
		public int GetHashCode (ActionTransition obj)
		{
			return obj.Sender.GetHashCode() ^ obj.ActionName.GetHashCode();
		}
		#endregion

	}
	
    /// <summary>
	/// Transition, defining any action
    /// </summary>
    public class ActionTransition : AbstractTransition
    {
		protected object sender;
		protected string actionName;

        public ActionTransition (object sender, string actionName, AbstractState targetState)
        {
            // With a null sender or an empty name, the fields stay unset and State.AddTransition
            // ignores the transition.
            if (sender != null && !string.IsNullOrEmpty (actionName)) {
                this.sender = sender;
                this.actionName = actionName;
                TargetState = targetState;
                GenerateEvent = true;
            }
        }
		
		/// <summary>
		/// Creates a handler, which will be invoked when action is triggered
		/// </summary>
		/// <returns>
		/// Multicast delegate
		/// </returns>
		/// <param name='machine'>
		/// The state machine
		/// </param>
		/// <remarks>
		/// The internal implementation is using WeakEventHandler to ensure weak event subscription
		/// </remarks>
		public virtual MulticastDelegate CreateHandler(StateMachine machine)
		{
			var s = this.sender;
			var a = actionName;
			
			// The delegate holds the machine weakly and posts an ActionEvent each time the sender
			// invokes it. The last lambda unsubscribes once the machine has been collected.
			var ret = (Action)WeakEventHandler.Make<object, StateMachine>(
				this.sender, 
				machine, 
				(sm) => {

				sm.PostEvent(new ActionEvent (s, a));
				}, 
				(sObj, e) => 
					{
						StateMachine.UnsubscribeFromAction(s, a, e);
					});
			
			return ret;
		}
		
		/// <summary>
		/// Gets or sets a value indicating if event will be generated on action to be triggered.
		/// </summary>
        public bool GenerateEvent { get; set; }

		/// <summary>
		/// Returns the sender object
		/// </summary>
		public object Sender
		{
			get{return sender;}
		}
		
		
		/// <summary>
		/// Gets the name of the action
		/// </summary>
		public string ActionName
		{
			get{return actionName;}
		}

        protected override bool EventTest (Event e)
        {
            bool ret = false;
            var p = e as ActionEvent;

            if (p != null) {
                // Throws if it is called on a transition whose sender or name was never set.
                if (actionName.Equals (p.Name) && sender.Equals (p.Sender)) {
                    ret = true;
                }
            }

            return ret;
        }
    }

    
	/// <summary>
	/// Generic implementation of action transition
	/// </summary>
	public class ActionTransition<T>: ActionTransition where T: IEquatable<T>
	{
		public ActionTransition (object sender, string actionName, AbstractState targetState, T param)
			:base(sender, actionName,targetState)
		{
			Param = param;
		}

		/// <summary>
		/// Gets or sets the param.
		/// </summary>
		/// <value>
		/// The param.
		/// </value>
		public T Param { get; set; }
					
		
		/// <summary>
		/// Creates a handler, which will be invoked when action is triggered
		/// The difference from base version, that generic parameter for action is passed along with event
		/// </summary>
		/// <returns>
		/// Multicast delegate
		/// </returns>
		/// <param name='machine'>
		/// The state machine
		/// </param>
		/// <remarks>
		/// The internal implementation is using WeakEventHandler to ensure weak event subscription
		/// </remarks>
		public override MulticastDelegate CreateHandler(StateMachine machine)
		{
			var s = this.sender;
			var a = actionName;
			
			var ret = (Action<T>)WeakEventHandler.Make< object, StateMachine, T>(
				this.sender, 
				machine, 
				(sm, p) => {
				
				sm.PostEvent(new ActionEvent<T> (s, a, p));
			}, 
			(sObj, e) => 
				{
					StateMachine.UnsubscribeFromAction(s, a, e);			
				});

			return ret;
		}

		
		protected override bool EventTest (Event e)
        {
            bool ret = false;

            var p = e as ActionEvent<T>;

            if (p != null) {
                if (base.EventTest (e)) {
                    // Matches only when the sender, the name and the parameter are all equal.
                    ret = Param.Equals(p.Param);
                }
            }

            return ret;
        }

	}
	
}
