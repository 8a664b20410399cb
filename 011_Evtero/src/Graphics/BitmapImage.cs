using System;
using System.Runtime.InteropServices;

namespace Evtero.Graphics
{
	/// <summary>
	/// An image whose pixels the engine holds itself, in unmanaged memory freed on Dispose.
	/// </summary>
	public class BitmapImage : Image
	{
		private readonly int _width;
		private readonly int _height;
		private readonly SurfaceFormat _format;
		private readonly bool _premultipliedAlpha;
		private IntPtr _data;

		/// <summary>
		/// Takes size bytes of pixels, or room for them when pixels is null.
		/// </summary>
		public BitmapImage(int width, int height, SurfaceFormat format, bool premultipliedAlpha, byte[] pixels, int size)
		{
			_width = width;
			_height = height;
			_format = format;
			_premultipliedAlpha = premultipliedAlpha;
			_data = Marshal.AllocHGlobal(size);
			if (pixels != null)
				Marshal.Copy(pixels, 0, _data, size);
		}

		public override IntPtr GetData()
		{
			return _data;
		}

		public override int GetWidth()
		{
			return _width;
		}

		public override int GetHeight()
		{
			return _height;
		}

		public override SurfaceFormat GetFormat()
		{
			return _format;
		}

		public override bool PremultipliedAlpha
		{
			get { return _premultipliedAlpha; }
		}

		protected override void Dispose(bool disposing)
		{
			if (_data != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(_data);
				_data = IntPtr.Zero;
			}
			base.Dispose(disposing);
		}
	}
}
