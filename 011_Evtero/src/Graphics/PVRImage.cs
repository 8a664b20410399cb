using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Evtero.Graphics
{
	/// <summary>
	/// Reads PVR version 3 files: the PVRHeader, metadata that is skipped, then the pixels of the
	/// top mip level, which become the image. Compressed PVRTC data is kept as it is; plain
	/// formats are given by channel letters and bits per channel, and some can be converted on
	/// the way in. The image is never resized, whatever the ImageOption asks.
	/// </summary>
	public static class PVRImage
	{
		private const uint Version3 = 0x03525650;
		private const uint PremultipliedFlag = 0x02;
		private static readonly int HeaderSize = Marshal.SizeOf(typeof(PVRHeader));

		/// <summary>
		/// Reads the version word at the stream's position.
		/// </summary>
		public static bool isCompatible(Stream stream)
		{
			var version = new byte[4];
			return ReadFully(stream, version) && BitConverter.ToUInt32(version, 0) == Version3;
		}

		public static Image CreateImage(Stream stream, ImageOption option, PVRConversionFlags flags)
		{
			var headerBytes = new byte[HeaderSize];
			if (!ReadFully(stream, headerBytes))
				throw new InvalidDataException("the PVR header is cut short");
			PVRHeader header = MemoryMarshal.Read<PVRHeader>(headerBytes);
			if (header.version != Version3)
				throw new InvalidDataException("not a PVR version 3 file");

			var metadata = new byte[header.metadata_size];
			if (!ReadFully(stream, metadata))
				throw new InvalidDataException("the PVR metadata is cut short");

			int width = (int)header.width;
			int height = (int)header.height;
			SurfaceFormat format = Format(header);
			var pixels = new byte[DataSize(format, width, height)];
			if (!ReadFully(stream, pixels))
				throw new InvalidDataException("the PVR pixels are cut short");
			bool premultiplied = (header.flags & PremultipliedFlag) != 0;

			if (format == SurfaceFormat.Rgba4444 && (flags & PVRConversionFlags.RGBA44442ARGB4444) != 0)
			{
				for (int i = 0; i < pixels.Length; i += 2)
				{
					int v = pixels[i] | pixels[i + 1] << 8;
					v = (v & 0xF) << 12 | v >> 4;
					pixels[i] = (byte)v;
					pixels[i + 1] = (byte)(v >> 8);
				}
				format = SurfaceFormat.Argb4444;
			}
			else if (format == SurfaceFormat.Rgba4444 && (flags & PVRConversionFlags.RGBA44442RGBA8888) != 0)
			{
				pixels = Expand(pixels, v => new[] { v >> 12 & 0xF, v >> 8 & 0xF, v >> 4 & 0xF, v & 0xF }, new[] { 15, 15, 15, 15 });
				format = SurfaceFormat.Rgba8888;
			}
			else if (format == SurfaceFormat.Rgb565 && (flags & PVRConversionFlags.RGB5652RGBA8888) != 0)
			{
				pixels = Expand(pixels, v => new[] { v >> 11 & 0x1F, v >> 5 & 0x3F, v & 0x1F, 1 }, new[] { 31, 63, 31, 1 });
				format = SurfaceFormat.Rgba8888;
			}

			return new BitmapImage(width, height, format, premultiplied, pixels, pixels.Length);
		}

		/// <summary>
		/// 16-bit pixels to 4 bytes each: every channel scaled from 0..max to 0..255.
		/// </summary>
		private static byte[] Expand(byte[] pixels, Func<int, int[]> split, int[] max)
		{
			var result = new byte[pixels.Length * 2];
			for (int i = 0, o = 0; i < pixels.Length; i += 2)
			{
				int[] channels = split(pixels[i] | pixels[i + 1] << 8);
				for (int c = 0; c < 4; c++)
					result[o++] = (byte)((channels[c] * 255 + max[c] / 2) / max[c]);
			}
			return result;
		}

		/// <summary>
		/// With the high word 0 the low word names a PVRTC format; otherwise the low word holds the
		/// channel letters and the high word the bits of each.
		/// </summary>
		private static SurfaceFormat Format(PVRHeader header)
		{
			if (header.pixels_format2 == 0)
			{
				switch ((PvrPixelFormat)header.pixels_format)
				{
					case PvrPixelFormat.RgbPvrtc2: return SurfaceFormat.RgbPvrtc2;
					case PvrPixelFormat.RgbaPvrtc2: return SurfaceFormat.RgbaPvrtc2;
					case PvrPixelFormat.RgbPvrtc4: return SurfaceFormat.RgbPvrtc4;
					case PvrPixelFormat.RgbaPvrtc4: return SurfaceFormat.RgbaPvrtc4;
				}
			}
			else
			{
				string channels = Channels(header.pixels_format);
				uint bits = header.pixels_format2;
				switch (channels)
				{
					case "rgba":
						if (bits == 0x08080808) return SurfaceFormat.Rgba8888;
						if (bits == 0x04040404) return SurfaceFormat.Rgba4444;
						if (bits == 0x01050505) return SurfaceFormat.Rgba5551;
						break;
					case "rgb":
						if (bits == 0x00080808) return SurfaceFormat.Rgb888;
						if (bits == 0x00050605) return SurfaceFormat.Rgb565;
						break;
					case "bgra":
						if (bits == 0x08080808) return SurfaceFormat.Bgra8888;
						break;
					case "argb":
						if (bits == 0x04040404) return SurfaceFormat.Argb4444;
						break;
					case "l":
						if (bits == 0x00000008) return SurfaceFormat.Luminance;
						break;
					case "la":
						if (bits == 0x00000808) return SurfaceFormat.LuminanceAlpha;
						break;
					case "a":
						if (bits == 0x00000008) return SurfaceFormat.Alpha;
						break;
				}
			}
			throw new NotSupportedException(string.Format("PVR pixel format {0:X8}{1:X8} is not supported",
				header.pixels_format2, header.pixels_format));
		}

		private static string Channels(uint letters)
		{
			var name = new char[4];
			int count = 0;
			for (; count < 4 && (letters >> (8 * count) & 0xFF) != 0; count++)
				name[count] = (char)(letters >> (8 * count) & 0xFF);
			return new string(name, 0, count);
		}

		private static int DataSize(SurfaceFormat format, int width, int height)
		{
			switch (format)
			{
				case SurfaceFormat.RgbPvrtc2:
				case SurfaceFormat.RgbaPvrtc2:
					return Math.Max(width, 16) * Math.Max(height, 8) * 2 / 8;
				case SurfaceFormat.RgbPvrtc4:
				case SurfaceFormat.RgbaPvrtc4:
					return Math.Max(width, 8) * Math.Max(height, 8) * 4 / 8;
				case SurfaceFormat.Rgba8888:
				case SurfaceFormat.Bgra8888:
					return width * height * 4;
				case SurfaceFormat.Rgb888:
					return width * height * 3;
				case SurfaceFormat.LuminanceAlpha:
				case SurfaceFormat.Rgb565:
				case SurfaceFormat.Rgba4444:
				case SurfaceFormat.Rgba5551:
				case SurfaceFormat.Argb4444:
					return width * height * 2;
				default:
					return width * height;
			}
		}

		private static bool ReadFully(Stream stream, byte[] buffer)
		{
			int read = 0;
			int n;
			while (read < buffer.Length && (n = stream.Read(buffer, read, buffer.Length - read)) > 0)
				read += n;
			return read == buffer.Length;
		}
	}
}
