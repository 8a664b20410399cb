using System;
using Evtero.JSON;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// Base EffectResource class
	/// </summary>
	public class EffectResource
	{
		/// <summary>
		/// The effect type.
		/// </summary>
		public Type Type;
		/// <summary>
		/// Name of type.
		/// </summary>
		[JSONValue(Name = "type")]
		public string TypeName;
	}
}
