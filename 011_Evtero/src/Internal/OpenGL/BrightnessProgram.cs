/*
 * Brightness adjustment built on the default program: the shared image-adjust fragment shader is
 * compiled with BRIGHTNESS defined after the base defines, and the Brightness setter writes one
 * value to all three components of the br uniform.
 */
using System.Text;
using OpenTK.Graphics.ES20;
using Evtero.Graphics;

namespace Evtero.Internal.OpenGL
{
	internal class BrightnessProgram : OpenGL20DefaultProgram, IBrightnessProgram
	{
		private int _brLocation;
		
		public BrightnessProgram(OpenGL20GraphicsDevice device)
			:base(device, GLSLSources.DefaultShader.VertexShader, GLSLSources.ImageAdjustShader.FragmentShader)
		{
		}
		
		protected override void InitializeUniformLocations()
		{
			_brLocation = GLHelper20.GetUniformLocation(Id, "br");
			base.InitializeUniformLocations();
		}
				
		protected override void DefinesToSource(ulong defines, StringBuilder sb)
		{
			base.DefinesToSource(defines, sb);
			sb.AppendLine("#define BRIGHTNESS");
		}			
		
		public float Brightness
		{
			set
			{
				GL.Uniform3(_brLocation, value, value, value);
			}
		}
	}
}
