using System;
using Evtero.Graphics;
using Evtero.SceneV2.Resource;

namespace Evtero.SceneV2
{
	/// <summary>
	/// Builds the effect of a scene object from its effect list: each entry names, by type, an
	/// effect the registrator makes, and the effects are composed in order.
	/// </summary>
	public class EffectBuilder : IEffectBuilder
	{
		private readonly EffectRegistrator _registrator;

		public EffectBuilder(EffectRegistrator registrator)
		{
			_registrator = registrator;
		}

		public Effect BuildEffect(EffectsResource resource)
		{
			Effect effect = null;
			if (resource != null)
			{
				foreach (var r in resource.Effects)
				{
					if (r.Type == null)
						r.Type = _registrator.FindType(r.TypeName);
					if (r.Type == null)
						throw new ArgumentException("no effect of the type \"" + r.TypeName + "\"");
					effect = _registrator.ComposeEffect(effect, r.Type);
				}
			}
			return effect;
		}

		/// <summary>
		/// Null when the scene has no effect list of that name.
		/// </summary>
		public Effect BuildEffect(FastString name, SceneResource sr)
		{
			object resource = null;
			if (sr.Objects != null)
				sr.Objects.TryGetValue(name, out resource);
			return BuildEffect(resource as EffectsResource);
		}
	}
}
