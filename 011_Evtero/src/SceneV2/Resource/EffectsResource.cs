using System.Collections.Generic;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// Effects resource. Contains catalog of available effects
	/// </summary>
	public class EffectsResource
	{
		private List<EffectResource> effects;
		/// <summary>
		///  Catalog of available effects
		/// </summary>
		public List<EffectResource> Effects { get { return effects; } }

		/// <summary>
		/// Initializes a new instance of the <see cref="Evtero.SceneV2.Resource.EffectsResource"/> class.
		/// </summary>
		public EffectsResource()
		{
			// Created empty and never replaced, so Effects is never null.
			effects = new List<EffectResource>();
		}
	}
}
