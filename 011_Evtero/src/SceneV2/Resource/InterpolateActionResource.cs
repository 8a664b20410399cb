using Evtero.JSON;
using Evtero.Actions;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// "InterpolateActionResource"
	/// Interpolate tween action resource. Based on interpolate tween action.
	/// </summary>
	public class InterpolateActionResource
	{
		/// <summary>
		/// "frames"
		/// </summary>
		[JSONValue(Name = "frames")]
		public ActionFrameResource[] Frames;
		/// <summary>
		/// "property"
		/// </summary>
		[JSONValue(Name = "property")]
		public string PropertyName;
		/// <summary>
		/// "operation"
		/// </summary>
		[JSONValue(Name = "operation")]
		public Operation Operation;
	}
}
