/*
 * Fires only on ParamEvent<T> events whose Param equals this transition's Param through
 * IEquatable<T>; any other event type never matches.
 */
using System;
using Evtero.Events;

namespace Evtero.States
{
	
	public class ParamEventTransition<T>: AbstractTransition  where T: IEquatable<T>
	{
		public ParamEventTransition (T param, AbstractState targetState)
		{
			Param = param;
			TargetState = targetState;
		}
		
		public T Param
		{
			get;
			set;
		}
		
		protected override bool EventTest (Event e)
		{
			bool ret = false;
			var pe = e as ParamEvent<T>;
			
			if(pe != null)
			{
				ret = pe.Param.Equals(Param);
			}
			
			return ret;
		}
		
		
		
	}
}
