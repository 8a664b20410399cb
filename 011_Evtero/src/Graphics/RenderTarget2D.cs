using System;
using OpenTK.Graphics.ES20;

namespace Evtero.Graphics
{
	/// <summary>
	/// A texture the device can draw into: a framebuffer with this texture as its color buffer
	/// and an 8-bit stencil buffer, so stencil states work while drawing into it.
	/// </summary>
	public class RenderTarget2D : Texture2D
	{
		private int _frameBufferId;
		private int _stencilBufferId;

		internal RenderTarget2D(IGraphicsDevice device, SurfaceFormat format, int width, int height, bool premultipliedAlpha)
			:base(device, format, width, height, premultipliedAlpha)
		{
			int previous;
			GL.GetInteger(All.FramebufferBinding, out previous);

			_stencilBufferId = GL.GenRenderbuffer();
			GL.BindRenderbuffer(All.Renderbuffer, _stencilBufferId);
			GL.RenderbufferStorage(All.Renderbuffer, All.StencilIndex8, width, height);

			_frameBufferId = GL.GenFramebuffer();
			GL.BindFramebuffer(All.Framebuffer, _frameBufferId);
			GL.FramebufferTexture2D(All.Framebuffer, All.ColorAttachment0, All.Texture2D, Id, 0);
			GL.FramebufferRenderbuffer(All.Framebuffer, All.StencilAttachment, All.Renderbuffer, _stencilBufferId);
			var status = (All)GL.CheckFramebufferStatus(All.Framebuffer);
			GL.BindFramebuffer(All.Framebuffer, previous);
			if (status != All.FramebufferComplete)
			{
				Dispose();
				throw new NotSupportedException("a " + format + " render target can't be made: " + status);
			}
		}

		internal int FrameBufferId
		{
			get { return _frameBufferId; }
		}

		protected override void Dispose(bool disposing)
		{
			if (_frameBufferId != 0)
			{
				GL.DeleteFramebuffer(_frameBufferId);
				_frameBufferId = 0;
			}
			if (_stencilBufferId != 0)
			{
				GL.DeleteRenderbuffer(_stencilBufferId);
				_stencilBufferId = 0;
			}
			base.Dispose(disposing);
		}
	}
}
