/*
 * Saturation adjustment built on the default program: the image-adjust fragment shader gets
 * SATURATION defined, and the setter uploads sat plus per-channel weights to yconv.
 */
using System.Text;
using OpenTK.Graphics.ES20;
using Evtero.Graphics;

namespace Evtero.Internal.OpenGL
{
	internal class SaturationProgram	: OpenGL20DefaultProgram, ISaturationProgram
	{
		private int _yconvLocation;
		private int _satLocation;
		
		public SaturationProgram(OpenGL20GraphicsDevice device)
			:base(device, GLSLSources.DefaultShader.VertexShader, GLSLSources.ImageAdjustShader.FragmentShader)
		{
		}
		
		public float Saturation
		{
			set
			{
				// The three weights sum to 1 and are scaled by (1 - value): value 0 gives 0.299,
				// 0.587 and 0.114, value 0.5 halves them, and value 1 makes them all 0.
				float yr = 0.299f * (1.0f-value);
				float yg = 0.587f * (1.0f-value);
				float yb = 0.114f * (1.0f-value);
				GL.Uniform1(_satLocation, value);
				GL.Uniform3(_yconvLocation, yr, yg, yb);				
			}
		}
						
		protected override void InitializeUniformLocations()
		{
			_yconvLocation = GLHelper20.GetUniformLocation(Id, "yconv");
			_satLocation = GLHelper20.GetUniformLocation(Id, "sat");
			base.InitializeUniformLocations();
		}
		
		protected override void DefinesToSource(ulong defines, StringBuilder sb)
		{
			base.DefinesToSource(defines, sb);
			sb.AppendLine("#define SATURATION");
		}					
	}
}
