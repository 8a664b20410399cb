using System;
using OpenTK.Graphics.ES20;

namespace Evtero.Internal.OpenGL
{
	/// <summary>
	/// One compiled shader stage; a failed compile throws with the compiler's log. Disposing
	/// deletes the shader, which a program it is attached to keeps until it is deleted too.
	/// </summary>
	internal abstract class AbstractGLShader : IDisposable
	{
		private int _id;

		protected AbstractGLShader(string src, All type)
		{
			_id = GL.CreateShader(type);
			GL.ShaderSource(_id, src);
			GL.CompileShader(_id);
			int status;
			GL.GetShader(_id, All.CompileStatus, out status);
			if (status == 0)
			{
				string log = GL.GetShaderInfoLog(_id);
				GL.DeleteShader(_id);
				_id = 0;
				throw new InvalidOperationException(type + " does not compile: " + log);
			}
		}

		public int Id
		{
			get { return _id; }
		}

		public void Dispose()
		{
			if (_id != 0)
			{
				GL.DeleteShader(_id);
				_id = 0;
			}
		}
	}
}
