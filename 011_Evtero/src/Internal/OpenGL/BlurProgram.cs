/*
 * Drives a blur shader pair. Attributes are bound to fixed slots before linking, and uniform
 * locations are looked up afterwards. BlurProgramDefines flags become #define lines that choose
 * which shader branches are compiled. The Color and BlurSize setters write uniforms straight
 * through GL, so they apply to whichever program is currently in use.
 */
using System;
using System.Text;
using OpenTK.Graphics.ES20;
using Evtero.Graphics;

namespace Evtero.Internal.OpenGL
{
	internal class BlurProgram : GLShaderProgram, IBlurProgram
	{
		private int _cm; // matrix
		private int _va; // vertex attribute
		private int _lblurSize;
		private int _lcolor;
		private int _tex;
		private int _tc; // texcoord
		
		public BlurProgram(OpenGL20GraphicsDevice device)
			:base(device, GLSLSources.Blur.VertexShader, GLSLSources.Blur.FragmentShader)
		{
		}
	
		protected override void InitializeAttributeLocations()
		{
			// Fixed slots 0 and 1 are the same numbers VertexElementLocation returns;
			// BindAttribLocation only takes effect when the program is next linked.
			_va = 0;
			_tc = 1;
			GL.BindAttribLocation(Id, _va, "av_Pos");
			GL.BindAttribLocation(Id, _tc, "av_TexCoord");
		}
		
		protected override int VertexElementLocation(VertexElement ve)
		{
			switch (ve.Usage)
			{
				case VertexUsage.Position: return _va;
				case VertexUsage.TextureCoordinate: return _tc;
				// -1 is the GL value for no location, used for usages such as vertex color that
				// this shader has no input for.
				default: return -1;
			}
			
		}
		
		protected override int ProjectionLocation()
		{
			return _cm;
		}
		
		protected override void InitializeUniformLocations()
		{
			_cm = GLHelper20.GetUniformLocation(Id, "uv_Projection");			
			_tex = GLHelper20.GetUniformLocation(Id, "us_0");
			_lblurSize = GLHelper20.GetUniformLocation(Id, "v_size");
			_lcolor = GLHelper20.GetUniformLocation(Id, "incolor");
			// The us_0 sampler reads texture unit 0; glUniform writes to the program in use, so
			// this relies on the program being bound at this point.
			GL.Uniform1(_tex, 0);
		}
		
		protected override void DefinesToSource(ulong def, StringBuilder sb)
		{
			BlurProgramDefines d = (BlurProgramDefines)def;
			if ((d & BlurProgramDefines.PremultAlpha) != 0)
			{
				sb.AppendLine("#define PREMULTALPHA");
			}
			// Each radius flag is tested on its own, so combined flags emit several defines.
			if ((d & BlurProgramDefines.Radius1) != 0)
			{
				sb.AppendLine("#define R1");
			}
			if ((d & BlurProgramDefines.Radius2) != 0)
			{
				sb.AppendLine("#define R2");
			}
			if ((d & BlurProgramDefines.Radius3) != 0)
			{
				sb.AppendLine("#define R3");
			}
			if ((d & BlurProgramDefines.Radius4) != 0)
			{
				sb.AppendLine("#define R4");
			}
			if ((d & BlurProgramDefines.Radius5) != 0)
			{
				sb.AppendLine("#define R5");
			}
			if ((d & BlurProgramDefines.Radius6) != 0)
			{
				sb.AppendLine("#define R6");
			}
			if ((d & BlurProgramDefines.Radius7) != 0)
			{
				sb.AppendLine("#define R7");
			}
			if ((d & BlurProgramDefines.Replace) != 0)
			{
				sb.AppendLine("#define REPLACE");
			}
		}
		
		public Color Color
		{
			set
			{
				// Bytes are scaled to 0..1, for example R = 128 gives about 0.502; alpha is not
				// sent.
				GL.Uniform3(_lcolor, value.R*(1f/255), value.G*(1f/255), value.B*(1f/255));
			}
		}
		
		public Vector2D BlurSize
		{
			set
			{
				GL.Uniform2(_lblurSize, value.X, value.Y);
			}
		}
	}
}
