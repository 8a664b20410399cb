using System;
using System.Runtime.InteropServices;
using OpenTK.Graphics.ES20;

namespace Evtero.Graphics
{
	/// <summary>
	/// Vertex indices kept on the graphics device, used by the indexed draws once set as the
	/// device's Indices.
	/// </summary>
	public class IndexBuffer : GraphicsResource
	{
		private readonly IndexSize _indexSize;
		private readonly int _indexCount;
		private int _id;

		internal IndexBuffer(IGraphicsDevice device, IndexSize indexSize, int indexCount, BufferUsage usage)
			:base(device)
		{
			_indexSize = indexSize;
			_indexCount = indexCount;
			_id = GL.GenBuffer();
			GL.BindBuffer(All.ElementArrayBuffer, _id);
			GL.BufferData(All.ElementArrayBuffer, (int)indexSize * indexCount, IntPtr.Zero,
				usage == BufferUsage.DynamicDraw ? All.DynamicDraw : All.StaticDraw);
		}

		internal int Id
		{
			get { return _id; }
		}

		/// <summary>
		/// Bytes per index.
		/// </summary>
		public IndexSize IndexSize
		{
			get { return _indexSize; }
		}

		/// <summary>
		/// Writes count indices from data, starting at index startIndex; T must be byte or ushort
		/// to match IndexSize.
		/// </summary>
		public void SetData<T>(T[] data, int startIndex, int count) where T : struct
		{
			if (Marshal.SizeOf(typeof(T)) != (int)_indexSize)
				throw new ArgumentException("indices of " + _indexSize + " are needed", "data");
			if (startIndex < 0 || count < 0 || startIndex + count > _indexCount || count > data.Length)
				throw new ArgumentOutOfRangeException("count");
			GCHandle pin = GCHandle.Alloc(data, GCHandleType.Pinned);
			try
			{
				GL.BindBuffer(All.ElementArrayBuffer, _id);
				GL.BufferSubData(All.ElementArrayBuffer, (IntPtr)(startIndex * (int)_indexSize),
					(IntPtr)(count * (int)_indexSize), pin.AddrOfPinnedObject());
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
