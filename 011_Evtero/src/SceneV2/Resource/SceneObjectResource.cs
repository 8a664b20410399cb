using Evtero.JSON;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// "SceneObjectResource"
	/// A scene object with its children, effect, GPU states, state machine and the producers it
	/// takes content from.
	/// </summary>
	public class SceneObjectResource : GameComponentResource
	{
		/// <summary>
		/// Names of objects in the scene, or the child resources themselves.
		/// </summary>
		public object[] Children;
		/// <summary>
		/// The name of an effect in the scene, or an <see cref="EffectsResource"/>.
		/// </summary>
		public object Effect;
		/// <summary>
		/// Names of GPU states in the scene, or the state resources themselves.
		/// </summary>
		public object[] GpuStates;
		/// <summary>
		/// "stateMachine": the state machine resource to load.
		/// </summary>
		[JSONValue(Name="stateMachine")]
		public string StateMachine;
		/// <summary>
		/// "producers": ids of the content producers this object consumes from, slot by slot.
		/// </summary>
		[JSONValue(Name="producers")]
		public string[] ProducerID;

		/// <summary>
		/// The "Id" property, null when not given.
		/// </summary>
		public string Id
		{
			get
			{
				object id = null;
				if (Properties != null)
					Properties.TryGetValue("Id", out id);
				return id as string;
			}
		}

		/// <summary>
		/// The descendant whose "Id" property is the given id, depth first, children named by the
		/// scene looked up in it; null when none has it.
		/// </summary>
		public SceneObjectResource Find(SceneResource sr, string id)
		{
			if (Children == null)
				return null;
			foreach (var c in Children)
			{
				object o = c;
				if (c is string && sr != null)
					sr.Objects.TryGetValue((FastString)(c as string), out o);
				var child = o as SceneObjectResource;
				if (child != null)
				{
					var found = child.Id == id ? child : child.Find(sr, id);
					if (found != null)
						return found;
				}
			}
			return null;
		}
	}
}
