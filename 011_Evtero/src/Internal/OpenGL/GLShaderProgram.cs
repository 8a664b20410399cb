using System;
using System.Text;
using OpenTK.Graphics.ES20;
using Evtero.Graphics;

namespace Evtero.Internal.OpenGL
{
	/// <summary>
	/// A GLSL program built from one vertex and one fragment source. Each set of defines makes
	/// its own program: Build puts the #define lines in front of both sources, binds the
	/// attribute slots, links, and looks up the uniforms with the program current.
	/// </summary>
	internal abstract class GLShaderProgram : AbstractProgram
	{
		private readonly string _vertexSource;
		private readonly string _fragmentSource;
		private int _id;
		private Rectangle _projection;
		private bool _projectionSet;

		protected GLShaderProgram(OpenGL20GraphicsDevice device, string vertexShader, string fragmentShader)
			:base(device)
		{
			_vertexSource = vertexShader;
			_fragmentSource = fragmentShader;
		}

		public int Id
		{
			get { return _id; }
		}

		protected abstract int ProjectionLocation();

		/// <summary>
		/// The attribute slot that takes this vertex element, or -1 for none.
		/// </summary>
		protected abstract int VertexElementLocation(VertexElement ve);

		protected abstract void DefinesToSource(ulong defines, StringBuilder sb);

		/// <summary>
		/// Runs before linking, so BindAttribLocation calls take effect.
		/// </summary>
		protected abstract void InitializeAttributeLocations();

		/// <summary>
		/// Runs after linking with the program current, so uniforms can be set here.
		/// </summary>
		protected abstract void InitializeUniformLocations();

		/// <summary>
		/// "#version 100" (GLSL ES 1.00) comes first: an ES 2.0 driver takes it as its default,
		/// and a desktop driver then compiles the ES dialect too (precision qualifiers and all).
		/// A link failure throws with the linker's log. Leaves the program current.
		/// </summary>
		internal void Build(ulong defines)
		{
			var sb = new StringBuilder();
			sb.AppendLine("#version 100");
			DefinesToSource(defines, sb);
			string header = sb.ToString();

			using (var vertexShader = new VertexShader(header + _vertexSource))
			using (var fragmentShader = new FragmentShader(header + _fragmentSource))
			{
				_id = GL.CreateProgram();
				GL.AttachShader(_id, vertexShader.Id);
				GL.AttachShader(_id, fragmentShader.Id);
				InitializeAttributeLocations();
				GL.LinkProgram(_id);
				GL.DetachShader(_id, vertexShader.Id);
				GL.DetachShader(_id, fragmentShader.Id);
			}

			int status;
			GL.GetProgram(_id, All.LinkStatus, out status);
			if (status == 0)
			{
				string log = GL.GetProgramInfoLog(_id);
				GL.DeleteProgram(_id);
				_id = 0;
				throw new InvalidOperationException(GetType().Name + " does not link: " + log);
			}

			GL.UseProgram(_id);
			InitializeUniformLocations();
		}

		internal int AttributeLocation(VertexElement ve)
		{
			return VertexElementLocation(ve);
		}

		/// <summary>
		/// Sends the coordinate system as the projection uniform (scale xy, offset zw), which maps
		/// its left edge to -1, right edge to 1, top (Y) to 1 and bottom (Y + Height) to -1. The
		/// program must be current; the uniform is sent only when the coordinate system changed.
		/// </summary>
		internal void SetProjection(Rectangle coordinateSystem)
		{
			if (_projectionSet && _projection == coordinateSystem)
				return;
			float sx = 2f / coordinateSystem.Width;
			float sy = -2f / coordinateSystem.Height;
			GL.Uniform4(ProjectionLocation(), sx, sy, -1f - coordinateSystem.X * sx, 1f - coordinateSystem.Y * sy);
			_projection = coordinateSystem;
			_projectionSet = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (_id != 0)
			{
				GL.DeleteProgram(_id);
				_id = 0;
			}
			base.Dispose(disposing);
		}
	}
}
