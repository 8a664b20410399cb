using Evtero.JSON;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// "PostStateMachineEventResource"
	/// </summary>
	public class PostStateMachineEventResource
	{
		/// <summary>
		/// "target"
		/// </summary>
		[JSONValue(Name="target")]
		public string TargetObjectId;
		/// <summary>
		/// "eventId"
		/// </summary>
		[JSONValue(Name="eventId")]
		public string EventId;
	}
}
