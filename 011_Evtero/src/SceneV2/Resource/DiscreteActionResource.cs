using Evtero.JSON;
using Evtero.Actions;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// Discrete tween action resource. Based on tween discrete action.
	/// </summary>
	public class DiscreteActionResource
	{
		/// <summary>
		/// Tweening value.
		/// </summary>
		[JSONValue]
		public object value;
		/// <summary>
		/// Duration of action.
		/// </summary>
		[JSONValue(Name = "duration")]
		public float Duration;
		/// <summary>
		/// Changing operation type.
		/// </summary>
		[JSONValue(Name = "operation")]
		public Operation Operation;
		/// <summary>
		/// Any double property of parent tween object.
		/// </summary>
		[JSONValue(Name = "property")]
		public string PropertyName;
	}
}
