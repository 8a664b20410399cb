/*
 * Hue rotation built on the default program: the image-adjust fragment shader gets HUE defined,
 * and the Hue setter rebuilds a 3x3 matrix and uploads it to the hue uniform.
 */
using System.Text;
using OpenTK.Graphics.ES20;
using Evtero.Graphics;

namespace Evtero.Internal.OpenGL
{
	internal class HueProgram : OpenGL20DefaultProgram, IHueProgram
	{
		private int _mtxLocation;
		private readonly float[] _matrix = new float[9];

		public HueProgram(OpenGL20GraphicsDevice device)
			:base(device, GLSLSources.DefaultShader.VertexShader, GLSLSources.ImageAdjustShader.FragmentShader)
		{
		}
		
		protected override void InitializeUniformLocations()
		{
			_mtxLocation = GLHelper20.GetUniformLocation(Id, "hue");
			base.InitializeUniformLocations();
		}
				
		protected override void DefinesToSource(ulong defines, StringBuilder sb)
		{
			base.DefinesToSource(defines, sb);
			sb.AppendLine("#define HUE");
		}			
		
		public float Hue
		{
			set
			{
				// Saturation is fixed at 1 so only the hue changes; the same 9-float buffer is
				// reused on every set.
				Evtero.Graphics.Hue.CreateHueTransformFlashColorSpace(_matrix, value, 1f);
				GL.UniformMatrix3(_mtxLocation, 1, false, _matrix);			
			}
		}		
	}
}
