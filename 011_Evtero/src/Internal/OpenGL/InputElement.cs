/*
 * Groups a vertex format, a stride and a native address into one value passed around together.
 */
using System;
using Evtero.Graphics;

namespace Evtero.Internal.OpenGL {
	internal struct InputElement {
		internal VertexFormat Format;
		internal int Stride;
		internal IntPtr Address;

		public InputElement(VertexFormat format, int stride, IntPtr address) {
			Format = format;
			Stride = stride;
			Address = address;
		}
	}
}
