using System.Collections.Generic;
using Evtero.JSON;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// A transition: its id and the actions run while it is taken, the state machine object's own
	/// ("animation") and other objects' ("otherAnimations", id to action names).
	/// </summary>
	public abstract class AbstractTransitionResource
	{
		[JSONValue(Name="id")]
		public string Id;

		[JSONValue(Name="animation")]
		public string[] SelfAnimation;

		[JSONValue(Name="otherAnimations")]
		public Dictionary<string, string[]> OtherAnimations;
	}
}
