/*
 * Fires on events whose runtime type is exactly T; events of types derived from T don't match.
 */
using Evtero.Events;

namespace Evtero.States
{
	/// <summary>
	/// Transition, defining specific event type
	/// </summary>
	public class EventTypeTransition<T>: AbstractTransition where T: Event
	{
		public EventTypeTransition (AbstractState targetState)
		{
			TargetState = targetState;
		}
		
		protected override bool EventTest (Event e)
		{
			return e.GetType() == typeof(T);
		}
	}
}
