using Evtero.JSON;
using Evtero.Actions;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// "ActionFrameResource"
	/// Single interpolation frame data resource
	/// </summary>
	public class ActionFrameResource
	{
		/// <summary>
		/// "time"
		/// </summary>
		[JSONValue(Name = "time")]
		public float Time;
		/// <summary>
		/// "value"
		/// </summary>
		[JSONValue]
		public object value;
		/// <summary>
		///  "interpolation"
		/// </summary>
		[JSONValue(Name = "interpolation")]
		public InterpolationMethod Method;
		/// <summary>
		/// "prevCP"
		/// </summary>
		[JSONValue(Name = "prevCP")]
		public object PreviousControlPoint;
		/// <summary>
		/// "nextCP"
		/// </summary>
		[JSONValue(Name = "nextCP")]
		public object NextControlPoint;
		/// <summary>
		/// "timeFunction"
		/// </summary>
		[JSONValue(Name = "timeFunction")]
		public TimeFunctionType TimeFunction;
		/// <summary>
		/// "timeParameters"
		/// </summary>
		[JSONValue(Name = "timeParameters")]
		public decimal[] TimeFunctionParameters;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Evtero.SceneV2.Resource.ActionFrameResource"/> class. 
		/// </summary>
		public ActionFrameResource()
		{
			// Simply setting default time function
			TimeFunction = TimeFunctionType.Linear;
		}
	}
}
