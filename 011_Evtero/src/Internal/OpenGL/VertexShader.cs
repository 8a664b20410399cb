/*
 * Two thin shader types that only pass their source to AbstractGLShader, tagged as an OpenGL ES
 * vertex or fragment shader.
 */
using Evtero.Internal.OpenGL.GLSLSources;
using OpenTK.Graphics.ES20;

namespace Evtero.Internal.OpenGL {
	internal class VertexShader : AbstractGLShader {
		public VertexShader(string src) :
				base(src, All.VertexShader) {
			
		}
	}

	internal class FragmentShader :  AbstractGLShader {
		public FragmentShader(string src) : 
				base(src, All.FragmentShader) {
			
		}
	}
}
