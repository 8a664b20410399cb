/*
 * Default shader program for textured and colored drawing. ProgramDefines flags become #define
 * lines that select shader features. Attributes are bound to fixed slots 0 to 2 before linking,
 * and uniform locations and fixed texture unit numbers are set up afterwards. The brightness,
 * contrast, saturation and hue subclasses reuse this class and call its DefinesToSource and
 * InitializeUniformLocations from their overrides. The property setters and SetParams write
 * uniforms directly through GL, so they affect the program currently in use; two reusable float
 * buffers hold matrices between calculation and upload.
 */
using System.Text;
using OpenTK.Graphics.ES20;
using Evtero.Graphics;

namespace Evtero.Internal.OpenGL
{
	internal class OpenGL20DefaultProgram : GLShaderProgram, IDefaultProgram
	{
		#region Values
		
		private int 
			_cm, // matrix
			_va, // vertex attribute
			_tex, _tex2, _tex3, _tex4, // samplers
			_tc, // texcoord
			_vcolors,			
			_clrOffLocation,
			_brLocation,
			_mtxLocation,
			_m, _mp, _mo, _mm, _mtexc, _mtexcs,
			
			_u, _v, _tf, _a;
			
		/// <summary>
		/// Scratch 3x3 color matrix for SetParams, filled and uploaded on each call.
		/// </summary>
		private readonly float[] _matrix = new float[9];
		/// <summary>
		/// Scratch 2x2 mask matrix in the column-major order that UniformMatrix2 expects.
		/// </summary>
		private readonly float[] _maskMatrix = new float[4];
		
		#endregion
		
		#region constructor
		
		public OpenGL20DefaultProgram(OpenGL20GraphicsDevice device, string vertexShader, string fragmentShader)
			:base(device, vertexShader, fragmentShader)
		{}
		
		public OpenGL20DefaultProgram(OpenGL20GraphicsDevice device)
			:this(device, GLSLSources.DefaultShader.VertexShader, GLSLSources.DefaultShader.FragmentShader)
		{
		}

		#endregion
		
		protected override int VertexElementLocation(VertexElement ve)
		{
			switch (ve.Usage)
			{
				case VertexUsage.Position: return _va;
				case VertexUsage.TextureCoordinate: return _tc;
				case VertexUsage.Color: return _vcolors;
				// Usages other than these three map to location 0, the slot bound to av_Pos.
				default: return 0;
			}		
		}		
		
		protected override int ProjectionLocation()
		{
			return _cm;
		}
		
		protected override void DefinesToSource(ulong def, StringBuilder sb)
		{
			// Each flag is tested independently, so any combination can be emitted; the define
			// lines follow the order of the checks.
			ProgramDefines d = (ProgramDefines)def;
			if ((d & ProgramDefines.Coloring) != 0)
			{
				sb.AppendLine("#define COLORING");
			}
			if ((d & ProgramDefines.Texturing) != 0)
			{
				sb.AppendLine("#define TEXTURING");
			}
			if ((d & ProgramDefines.Texturing2) != 0)
			{
				sb.AppendLine("#define TEXTURING2");
			}
			if ((d & ProgramDefines.Texturing3) != 0)
			{
				sb.AppendLine("#define TEXTURING3");
			}
			if ((d & ProgramDefines.Texturing4) != 0)
			{
				sb.AppendLine("#define TEXTURING4");
			}
			if ((d & ProgramDefines.AlphaTexture) != 0)
			{
				sb.AppendLine("#define ALPHATEXTURE");
			}
			if ((d & ProgramDefines.ColorModulate) != 0)
			{
				sb.AppendLine("#define MODULATE");
			}
			if ((d & ProgramDefines.ColorAdd) != 0)
			{
				sb.AppendLine("#define ADD");
			}
			if ((d & ProgramDefines.Color1Modulate) != 0)
			{
				sb.AppendLine("#define MODULATE1");
			}
			if ((d & ProgramDefines.Color1Add) != 0)
			{
				sb.AppendLine("#define ADD1");
			}
			if ((d & ProgramDefines.Color2Modulate) != 0)
			{
				sb.AppendLine("#define MODULATE2");
			}
			if ((d & ProgramDefines.Color2Add) != 0)
			{
				sb.AppendLine("#define ADD2");
			}
			if ((d & ProgramDefines.Color3Modulate) != 0)
			{
				sb.AppendLine("#define MODULATE3");
			}
			if ((d & ProgramDefines.Color3Add) != 0)
			{
				sb.AppendLine("#define ADD3");
			}
			if ((d & ProgramDefines.ColorBlend) != 0)
			{
				sb.AppendLine("#define BLEND");
			}
			if ((d & ProgramDefines.ColorReplace) != 0)
			{
				sb.AppendLine("#define REPLACE");
			}
			if ((d & ProgramDefines.ColorAdjust) != 0)
			{
				sb.AppendLine("#define COLOR_ADJUST");
			}
			if ((d & ProgramDefines.Mask) != 0)
			{
				sb.AppendLine("#define MASK");
			}
			if ((d & ProgramDefines.MaskInvert) != 0)
			{
				sb.AppendLine("#define MASKINVERT");
			}
			if ((d & ProgramDefines.YuvTexturing) != 0)
			{
				sb.AppendLine("#define YUVTEXTURING");
			}
			if ((d & ProgramDefines.YuvAlpha) != 0)
			{
				sb.AppendLine("#define YUVALPHA");
			}
			if ((d & ProgramDefines.PremultAlpha) != 0)
			{
				sb.AppendLine("#define PREMULTALPHA");
			}
			if ((d & ProgramDefines.ColorOffset) != 0)
			{
				sb.AppendLine("#define COLOROFFSET");
			}
		}
		
		protected override void InitializeAttributeLocations()
		{
			// Slots 0, 1 and 2 must agree with VertexElementLocation; BindAttribLocation only
			// takes effect when the program is next linked.
			_va = 0;
			_tc = 1;
			_vcolors = 2;
			GL.BindAttribLocation(Id, _va, "av_Pos");
			GL.BindAttribLocation(Id, _tc, "av_TexCoord");
			GL.BindAttribLocation(Id, _vcolors, "av_Color");
		}
		
		protected override void InitializeUniformLocations()
		{
			_cm = GLHelper20.GetUniformLocation(Id, "uv_Projection");			
			_clrOffLocation = GLHelper20.GetUniformLocation(Id, "clrOffset");
			_tex = GLHelper20.GetUniformLocation(Id, "us_0");
			_tex2 = GLHelper20.GetUniformLocation(Id, "us_1");
			_tex3 = GLHelper20.GetUniformLocation(Id, "us_2");
			_tex4 = GLHelper20.GetUniformLocation(Id, "us_3");
			_brLocation = GLHelper20.GetUniformLocation(Id, "br");
			_mtxLocation = GLHelper20.GetUniformLocation(Id, "hue");
			_m = GLHelper20.GetUniformLocation(Id, "us_M");
			_mp = GLHelper20.GetUniformLocation(Id, "maskPosition");
			_mo = GLHelper20.GetUniformLocation(Id, "maskOrigin");
			_mm = GLHelper20.GetUniformLocation(Id, "maskMatrix");
			_mtexc = GLHelper20.GetUniformLocation(Id, "maskTexCoord");
			_mtexcs = GLHelper20.GetUniformLocation(Id, "maskTexCoordScale");
			_u = GLHelper20.GetUniformLocation(Id, "us_U");
			_v = GLHelper20.GetUniformLocation(Id, "us_V");
			_a = GLHelper20.GetUniformLocation(Id, "us_A");
			_tf = GLHelper20.GetUniformLocation(Id, "uf_texFix");
			// Sampler-to-unit mapping is us_0 to 0, us_M to 1, us_U to 2, us_V to 3, us_A to 4,
			// us_1 to 5, us_2 to 6 and us_3 to 7; textures must be bound to these units for the
			// shader to read them, and glUniform writes to the program in use.
			GL.Uniform1(_tex, 0);
			GL.Uniform1(_m, 1);
			GL.Uniform1(_u, 2);
			GL.Uniform1(_v, 3);
			GL.Uniform1(_a, 4);
			GL.Uniform1(_tex2, 5);
			GL.Uniform1(_tex3, 6);
			GL.Uniform1(_tex4, 7);
		}
		
		public ColorF Color
		{
			set
			{
				// Only the RGB of the color reaches the clrOffset uniform, passed as floats
				// without scaling.
				GL.Uniform3(_clrOffLocation, value.R, value.G, value.B);
			}
		}
		
		public MaskParameters MaskParameters
		{
			set
			{
				GL.Uniform2(_mp, value.MaskPosition.X, value.MaskPosition.Y);
				GL.Uniform2(_mo, value.MaskOrigin.X, value.MaskOrigin.Y);
				// With transpose false GL reads columns, so columns (A, C) and (B, D) give matrix
				// rows [A B] and [C D].
				_maskMatrix[0] = value.MaskMatrix.A;
				_maskMatrix[1] = value.MaskMatrix.C;
				_maskMatrix[2] = value.MaskMatrix.B;
				_maskMatrix[3] = value.MaskMatrix.D;					
				GL.UniformMatrix2(_mm, 1, false, _maskMatrix);
				GL.Uniform2(_mtexc, value.MaskTexCoord.X, value.MaskTexCoord.Y);
				GL.Uniform2(_mtexcs, value.MaskTexCoordScale.X, value.MaskTexCoordScale.Y);
			}
		}
		
		public void SetParams(float brightness, float contrast, float saturation, float hue)
		{
			Hue.CreateHueTransformFlashColorSpace(_matrix, hue, saturation);
			// Scaling all nine entries multiplies the hue and saturation transform by the contrast
			// factor.
			_matrix[0] *= contrast; _matrix[1] *= contrast; _matrix[2] *= contrast;
			_matrix[3] *= contrast; _matrix[4] *= contrast; _matrix[5] *= contrast;
			_matrix[6] *= contrast; _matrix[7] *= contrast; _matrix[8] *= contrast;
			// The offset combines the contrast middle point with brightness scaled by the same
			// contrast; for example, contrast 2 and brightness 0.1 add 0.2 to FlashMiddlePoint(2),
			// and the result goes to br as a vec3.
			float mdl = Contrast.FlashMiddlePoint(contrast)+(brightness)*contrast;
			GL.UniformMatrix3(_mtxLocation, 1, false, _matrix);		
			GL.Uniform3(_brLocation, mdl, mdl, mdl);
		}
		
		public Vector2D TexFixVector
		{
			set
			{
				GL.Uniform2(_tf, value.X, value.Y);
			}
		}
	}
}
