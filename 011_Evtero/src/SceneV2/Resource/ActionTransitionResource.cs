using Evtero.JSON;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// "ActionTransitionResource"
	/// A transition taken when an event (a .NET event, by name) of an object or a state fires,
	/// with the given parameters when there are any.
	/// </summary>
	public class ActionTransitionResource : AbstractTransitionResource
	{
		[JSONValue(Name="action")]
		public string ActionName;

		/// <summary>
		/// "object": id of the objects whose event it is.
		/// </summary>
		[JSONValue(Name="object")]
		public string ObjectID;

		/// <summary>
		/// "state": id of the states whose event it is.
		/// </summary>
		[JSONValue(Name="state")]
		public string StateID;

		/// <summary>
		/// "target": the sibling state to go to; none stays in the state.
		/// </summary>
		[JSONValue(Name="target")]
		public string TargetStateID;

		[JSONValue(Name="params")]
		public object[] ActionParams;

		/// <summary>
		/// "generateEvent": whether the event firing posts an event to the machine, which is what
		/// takes the transition; true unless given.
		/// </summary>
		[JSONValue(Name="generateEvent")]
		public bool GenerateEvent;

		public ActionTransitionResource()
		{
			GenerateEvent = true;
		}
	}
}
