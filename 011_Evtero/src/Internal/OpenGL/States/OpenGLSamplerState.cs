/*
 * Converts the filter and address modes of a SamplerDescription to GL values once, at
 * construction, storing each one cast to int.
 */
using Evtero.Graphics;

namespace Evtero.Internal.OpenGL.States
{
	/// <summary>
	/// Реализация <see cref="SamplerState"/> для OpenGL.
	/// </summary>
	internal class OpenGLSamplerState : SamplerState
	{
		internal int MinFilter;
		internal int MagFilter;
		internal int AddressModeU;
		internal int AddressModeV;
		
		public OpenGLSamplerState(IGraphicsDevice device, SamplerDescription description)
			:base(device, description)
		{
			// Min and mag filters go through the same conversion, as do the U and V address modes.
			this.MinFilter = (int)GLHelper20.Filter2GL(description.MinFilter);
			this.MagFilter = (int)GLHelper20.Filter2GL(description.MagFilter);
			this.AddressModeU = (int)GLHelper20.AddressMode2GL(description.AddressModeU);
			this.AddressModeV = (int)GLHelper20.AddressMode2GL(description.AddressModeV);
		}
	}
}
