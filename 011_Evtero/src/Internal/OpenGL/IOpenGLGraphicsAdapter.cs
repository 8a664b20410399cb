/*
 * Adds an integer OpenGL framebuffer identifier to the graphics adapter contract.
 */
using Evtero.Graphics;

namespace Evtero.Internal.OpenGL
{
	interface IOpenGLGraphicsAdapter : IGraphicsAdapter
	{
		int FrameBufferId { get; }
	}
}
