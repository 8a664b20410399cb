using Evtero.JSON;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// "EmptyActionResource"
	/// </summary>
	public class EmptyActionResource
	{
		/// <summary>
		/// "duration"
		/// </summary>
		[JSONValue(Name="duration")]
		public float Duration;
	}
}
