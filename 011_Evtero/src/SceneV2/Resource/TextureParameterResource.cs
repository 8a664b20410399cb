using Evtero.JSON;
using Evtero.Graphics;

namespace Evtero.SceneV2.Resource
{
	/// <summary>
	/// "TextureParameterResource"
	/// How textures are sampled: the filters and what lies outside the texture.
	/// </summary>
	public class TextureParameterResource
	{
		[JSONValue(Name="minFilter")]
		public TextureFilter MinFilter;

		[JSONValue(Name="magFilter")]
		public TextureFilter MagFilter;

		[JSONValue(Name="wrapU")]
		public TextureAddressMode AddressModeU;

		[JSONValue(Name="wrapV")]
		public TextureAddressMode AddressModeV;

		/// <summary>
		/// Defaults to linear filtering clamped at the edges.
		/// </summary>
		public TextureParameterResource()
		{
			MinFilter = TextureFilter.Linear;
			MagFilter = TextureFilter.Linear;
			AddressModeU = TextureAddressMode.Clamp;
			AddressModeV = TextureAddressMode.Clamp;
		}
	}
}
