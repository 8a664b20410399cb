/*
 * Converts a StencilDescription into GL comparison and operation enums at construction and stores
 * them with the reference value and masks in internal fields.
 */
using Evtero.Graphics;
using OpenTK.Graphics.ES20;

namespace Evtero.Internal.OpenGL.States
{
	/// <summary>
	/// OpenGL реализация StencilState.
	/// </summary>
	internal class OpenGLStencilState : StencilState
	{
		internal bool Enable;
		internal All StencilFunction;
		internal All FailStencilOperation;
		internal All ZFailStencilOperation;
		internal All ZPassStencilOperation;
		internal int ReferenceValue;
		internal int Mask;
		internal int WriteMask;

		public OpenGLStencilState(IGraphicsDevice device, StencilDescription description)
			:base(device, description)
		{
			this.Enable = description.Enable;
			this.StencilFunction = GLHelper20.CompareFunc2GL(description.Function);
			this.ReferenceValue = description.ReferenceValue;
			// Both masks are stored as int, while ReferenceValue is copied without conversion.
			this.Mask = (int)description.Mask;
			this.WriteMask = (int)description.WriteMask;
			// The three operations cover stencil fail, stencil pass with depth fail, and both
			// passing, in that order.
			this.FailStencilOperation = GLHelper20.StencilOperation2GL(description.Fail);
			this.ZFailStencilOperation = GLHelper20.StencilOperation2GL(description.ZFail);
			this.ZPassStencilOperation = GLHelper20.StencilOperation2GL(description.ZPass);
		}
	}
}
