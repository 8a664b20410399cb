using System.Collections.Generic;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// A scene: named objects (scene object resources, and the GPU states and effects they refer
	/// to by name), of which any can be built with its children.
	/// </summary>
	public class SceneResource
	{
		private readonly Dictionary<FastString, object> objects;

		public Dictionary<FastString, object> Objects { get { return objects; } }

		public SceneResource()
		{
			objects = new Dictionary<FastString, object>();
		}

		/// <summary>
		/// The object whose "Id" property is the given id, found among the named objects and their
		/// children, depth first; null when none has it.
		/// </summary>
		public SceneObjectResource Find(string id)
		{
			foreach (var o in objects.Values)
			{
				var sor = o as SceneObjectResource;
				if (sor != null)
				{
					var found = sor.Id == id ? sor : sor.Find(this, id);
					if (found != null)
						return found;
				}
			}
			return null;
		}
	}
}
