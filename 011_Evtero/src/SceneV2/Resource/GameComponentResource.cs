using System.Collections.Generic;
using Evtero.JSON;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// "GameComponentResource"
	/// </summary>
	public class GameComponentResource
	{
		/// <summary>
		/// "type"
		/// </summary>
		[JSONValue(Name="type")]
		public string Type;
		/// <summary>
		/// "template"
		/// </summary>
		[JSONValue(Name="template")]
		public string Template;
		/// <summary>
		/// "animation"
		/// </summary>
		[JSONValue(Name="animation")]
		public string Animation;
		/// <summary>
		/// Dictionary of pair key to property.
		/// </summary>
		public Dictionary<string, object> Properties { get; set; }
	}
}
