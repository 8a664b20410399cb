using Evtero.JSON;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// "StateMachineResource"
	/// The top state of a state machine, and where the events posted to it are posted again.
	/// </summary>
	public class StateMachineResource : StateResource
	{
		/// <summary>
		/// "repostTargets": ids of the objects whose state machines get every event too.
		/// </summary>
		[JSONValue(Name="repostTargets")]
		public string[] RepostTargets;

		/// <summary>
		/// "repostToChild": whether the object's children's state machines get every event too.
		/// </summary>
		[JSONValue(Name="repostToChild")]
		public bool RepostToChild;
	}
}
