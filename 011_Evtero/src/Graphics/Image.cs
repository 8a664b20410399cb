using System;
using System.IO;

namespace Evtero.Graphics
{
	/// <summary>
	/// Decoded pixels in memory, ready to go into a texture: GetData points at the first row (the
	/// top of the image), rows packed with no padding.
	/// </summary>
	public abstract class Image : IDisposable
	{
		protected Image()
		{
		}

		~Image()
		{
			Dispose(false);
		}

		public abstract IntPtr GetData();

		public abstract int GetWidth();

		public abstract int GetHeight();

		public abstract SurfaceFormat GetFormat();

		/// <summary>
		/// True when the colors are already multiplied by alpha.
		/// </summary>
		public abstract bool PremultipliedAlpha { get; }

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// The signature checks read from the stream's position and put it back, so one check can
		/// follow another.
		/// </summary>
		public static bool JpegCompatible(Stream stream)
		{
			return StartsWith(stream, 0xFF, 0xD8, 0xFF);
		}

		public static bool PngCompatible(Stream stream)
		{
			return StartsWith(stream, 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A);
		}

		public static bool GifCompatible(Stream stream)
		{
			return StartsWith(stream, (byte)'G', (byte)'I', (byte)'F', (byte)'8');
		}

		private static bool StartsWith(Stream stream, params byte[] signature)
		{
			var header = new byte[signature.Length];
			long start = stream.Position;
			int read = 0;
			int n;
			while (read < header.Length && (n = stream.Read(header, read, header.Length - read)) > 0)
				read += n;
			stream.Position = start;
			if (read < header.Length)
				return false;
			for (int i = 0; i < signature.Length; i++)
			{
				if (header[i] != signature[i])
					return false;
			}
			return true;
		}
	}
}
