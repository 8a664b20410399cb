using System;
using System.Runtime.InteropServices;
using OpenTK.Graphics.ES20;

namespace Evtero.Graphics
{
	/// <summary>
	/// Vertices kept on the graphics device, drawn with the device's DrawPrimitives once set with
	/// SetVertexBuffer.
	/// </summary>
	public class VertexBuffer : GraphicsResource
	{
		private readonly VertexDescription _description;
		private readonly int _vertexCount;
		private int _id;

		internal VertexBuffer(IGraphicsDevice device, VertexDescription description, int vertexCount, BufferUsage usage)
			:base(device)
		{
			_description = description;
			_vertexCount = vertexCount;
			_id = GL.GenBuffer();
			GL.BindBuffer(All.ArrayBuffer, _id);
			GL.BufferData(All.ArrayBuffer, description.Stride * vertexCount, IntPtr.Zero,
				usage == BufferUsage.DynamicDraw ? All.DynamicDraw : All.StaticDraw);
		}

		internal int Id
		{
			get { return _id; }
		}

		public VertexDescription Description
		{
			get { return _description; }
		}

		/// <summary>
		/// Writes count vertices from data into the buffer, starting at vertex startVertex.
		/// </summary>
		public void SetData<T>(T[] data, int startVertex, int count) where T : struct
		{
			if (startVertex < 0 || count < 0 || startVertex + count > _vertexCount || count > data.Length)
				throw new ArgumentOutOfRangeException("count");
			GCHandle pin = GCHandle.Alloc(data, GCHandleType.Pinned);
			try
			{
				GL.BindBuffer(All.ArrayBuffer, _id);
				GL.BufferSubData(All.ArrayBuffer, (IntPtr)(startVertex * _description.Stride),
					(IntPtr)(count * _description.Stride), pin.AddrOfPinnedObject());
			}
			finally
			{
				pin.Free();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (_id != 0)
			{
				GL.DeleteBuffer(_id);
				_id = 0;
			}
			base.Dispose(disposing);
		}
	}
}
