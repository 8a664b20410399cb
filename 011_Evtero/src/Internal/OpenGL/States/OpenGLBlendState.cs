/*
 * Turns a BlendDescription into GL enums and flags once, at construction, and keeps them in
 * internal fields so later reads need no conversion.
 */
using Evtero.Graphics;
using OpenTK.Graphics.ES20;

namespace Evtero.Internal.OpenGL.States
{
	internal class OpenGLBlendState : BlendState
	{
		internal bool Enable;
		internal All EquationMode;
		internal All BlendFactorSrc;
		internal All BlendFactorDest;
		internal bool WriteMaskR;
		internal bool WriteMaskG;
		internal bool WriteMaskB;
		internal bool WriteMaskA;
		
		public OpenGLBlendState(IGraphicsDevice device, BlendDescription description)
			:base(device, description)
		{
			this.Enable = description.Enable;
			this.EquationMode = GLHelper20.BlendFunction2GL(description.BlendFunction);
			this.BlendFactorSrc = GLHelper20.BlendFactor2GL(description.SourceBlendFactor);
			this.BlendFactorDest = GLHelper20.BlendFactor2GL(description.DestinationBlendFactor);
			// Each channel is tested separately against the mask, so a mask of R, G and B leaves
			// WriteMaskA false.
			this.WriteMaskR = (description.WriteColorMask & ColorWriteMask.R) != 0;
			this.WriteMaskG = (description.WriteColorMask & ColorWriteMask.G) != 0;
			this.WriteMaskB = (description.WriteColorMask & ColorWriteMask.B) != 0;
			this.WriteMaskA = (description.WriteColorMask & ColorWriteMask.A) != 0;
		}
	}
}
