/*
 * Contrast adjustment built on the default program, compiling the shared image-adjust fragment
 * shader with CONTRAST defined after the base defines.
 */
using System.Text;
using OpenTK.Graphics.ES20;
using Evtero.Graphics;

namespace Evtero.Internal.OpenGL
{
	internal class ContrastProgram : OpenGL20DefaultProgram, IContrastProgram
	{
		private int _ctrLocation;
		private int _middleLocation;
		
		public ContrastProgram(OpenGL20GraphicsDevice device)
			:base(device, GLSLSources.DefaultShader.VertexShader, GLSLSources.ImageAdjustShader.FragmentShader)
		{
		}
		
		protected override void InitializeUniformLocations()
		{
			_ctrLocation = GLHelper20.GetUniformLocation(Id, "ctr");
			_middleLocation = GLHelper20.GetUniformLocation(Id, "middle");
			base.InitializeUniformLocations();
		}
				
		protected override void DefinesToSource(ulong defines, StringBuilder sb)
		{
			base.DefinesToSource(defines, sb);
			sb.AppendLine("#define CONTRAST");
		}			
		
		public float Contrast
		{
			set
			{
				// The middle point is derived from the same contrast value and uploaded as a vec3
				// next to ctr, so every set updates both uniforms together.
				float middle = Evtero.Graphics.Contrast.FlashMiddlePoint(value);
				GL.Uniform3(_middleLocation, middle, middle,  middle);
				GL.Uniform1(_ctrLocation, value);
			}
		}
	}
}
