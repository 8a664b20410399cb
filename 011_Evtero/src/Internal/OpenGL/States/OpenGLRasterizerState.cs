using Evtero.Graphics;

namespace Evtero.Internal.OpenGL.States
{
	/// <summary>
	/// Реализация <see cref="RasterizerState"/> для OpenGL 1.1, OpenGL ES 1.1 и OpenGL 2.0.
	/// </summary>
	internal class OpenGLRasterizerState : RasterizerState
	{
		/// <summary>
		/// GL-side copy of the rasterizer settings, taken once from the description.
		/// </summary>
		internal bool ScissorEnable;
		internal float LineWidth;
		
		public OpenGLRasterizerState(IGraphicsDevice device, RasterizerDescription description)
			:base(device, description)
		{
			this.ScissorEnable = description.ScissocTestEnable;
			this.LineWidth = description.LineWidth;
		}
	}
}
