using System.Collections.Generic;
using Evtero.JSON;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// What entering a state does: properties set on the machine's object ("properties") and on
	/// objects found by id ("otherProperties", id to properties), and the actions run, the
	/// object's own ("animation") and other objects' ("otherAnimations", id to action names).
	/// </summary>
	public abstract class AbstractStateResource
	{
		[JSONValue(Name="properties")]
		public Dictionary<string, object> SelfProperties;

		[JSONValue(Name="otherProperties")]
		public Dictionary<string, object> OtherProperties;

		[JSONValue(Name="animation")]
		public string[] SelfEnterAction;

		[JSONValue(Name="otherAnimations")]
		public Dictionary<string, string[]> OtherEnterActions;
	}
}
