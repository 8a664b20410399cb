using Evtero.JSON;
using Evtero.Graphics;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// "BlendEffectResource"
	/// </summary>
	public class BlendEffectResource
	{
		/// <summary>
		/// "enabled"
		/// </summary>
		[JSONValue(Name = "enabled")]
		public bool Enable;
		/// <summary>
		/// "function"
		/// </summary>
		[JSONValue(Name = "function")]
		public BlendFunction BlendFunction;
		/// <summary>
		/// "sourceFactor"
		/// </summary>
		[JSONValue(Name = "sourceFactor")]
		public BlendFactor SourceColorBlendFactor;
		/// <summary>
		/// "destinationFactor"
		/// </summary>
		[JSONValue(Name = "destinationFactor")]
		public BlendFactor DestinationColorBlendFactor;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Evtero.SceneV2.Resource.BlendEffectResource"/> class.
		/// </summary>
		public BlendEffectResource()
		{
			// Defaults give One*source + Zero*destination with Add, so a resource without blend
			// fields draws the source color unchanged.
			Enable = true;
			BlendFunction = BlendFunction.Add;
			SourceColorBlendFactor = BlendFactor.One;
			DestinationColorBlendFactor = BlendFactor.Zero;
		}
	}
}
