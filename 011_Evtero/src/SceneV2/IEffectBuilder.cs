using Evtero.Graphics;
using Evtero.SceneV2.Resource;
using Evtero.Scene;

namespace Evtero.SceneV2
{
	/// <summary>
	/// Represents effect builders, which are similar to class factories except they operate on the
	/// <see cref="EffectsResource"/> objects.
	/// </summary>
	public interface IEffectBuilder
	{
		/// <summary>
		/// Builds an effect for the specified resource.
		/// </summary>
		/// <param name="resource">Resource to build the effect by.</param>
		/// <remarks>A possible name for the scene object to find the model for is the scene object name
		/// rather than the effect name.</remarks>
		Effect BuildEffect(EffectsResource resource);

		/// <summary>
		/// Builds an effect with the specified name from the scene resource.
		/// </summary>
		/// <param name="name">Name of the effect to build.</param>
		/// <param name="sr">Scene resource to find the effect in.</param>
		Effect BuildEffect(FastString name, SceneResource sr);
	}
}
