using Evtero.Events;

namespace Evtero.States
{
	/// <summary>
	/// Final state with events ignored
	/// </summary>
	public class FinalState: AbstractState
	{
		public FinalState ()
		{
		}
		
		public FinalState (State parent): base(parent)
		{
		}
		
	}
}
