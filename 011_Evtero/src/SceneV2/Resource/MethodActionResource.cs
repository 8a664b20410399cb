using Evtero.JSON;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// Method action resource. Contains parameteres of method.
	/// </summary>
	public class MethodActionResource
	{
		/// <summary>
		/// Method parameters array.
		/// </summary>
		[JSONValue(Name = "params")]
		public object[] Parameters;
		/// <summary>
		/// The name of the method.
		/// </summary>
		[JSONValue(Name = "method")]
		public string MethodName;
		/// <summary>
		/// "doOnEnd"
		/// </summary>
		[JSONValue(Name = "doOnEnd")]
		public bool DoMethodOnEnd;
	}
}
