using System.Collections.Generic;
using Evtero.Actions;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// Actions resource. 
	/// </summary>
	public class ActionsResource
	{
		private Dictionary<FastString, object> actions;
		/// <summary>
		/// Catalog of available animations.
		/// </summary>
		public Dictionary<FastString, object> Actions { get { return actions; } }

		/// <summary>
		/// Initializes a new instance of the <see cref="Evtero.SceneV2.Resource.ActionsResource"/> class.
		/// </summary>
		public ActionsResource()
		{
			// Created empty and never replaced, so Actions is never null.
			actions = new Dictionary<FastString, object>();
		}
	}
}
