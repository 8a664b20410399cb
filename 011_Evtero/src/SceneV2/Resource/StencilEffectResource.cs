using Evtero.Content;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// "StencilEffectResource"
	/// A stencil state of a scene; its settings are those of the stencil effect description.
	/// </summary>
	public class StencilEffectResource : StencilEffectDescription
	{
	}
}
