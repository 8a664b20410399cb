using Evtero.JSON;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// "IdEventTransitionResource"
	/// A transition taken when the event with the given id is posted to the state machine.
	/// </summary>
	public class IdEventTransitionResource : AbstractTransitionResource
	{
		[JSONValue(Name="event")]
		public string EventId;

		/// <summary>
		/// "target": the sibling state to go to; none stays in the state.
		/// </summary>
		[JSONValue(Name="target")]
		public string TargetStateID;
	}
}
