/*
 * Declares P/Invoke entry points into the native zlib library for streaming inflate and deflate
 * over a shared ZStream struct. The init wrappers pass ZLibVersion and the marshalled ZStream size
 * so the native side can check its version and struct layout. GetErrorMessage turns any returned
 * code into text.
 */
using System.Runtime.InteropServices;
using Evtero.Zlib;

namespace Evtero.Internal.NativeBindings.ZLib
{
	internal static class ZLib
	{
		private const string ZlibLibrary = "libzlib.so";

		// Decompression Function
		// DLL Declarations
		[DllImport(ZlibLibrary, EntryPoint = "inflateInit2_", CallingConvention = CallingConvention.Cdecl)]
		private static extern ReturnCode InflateInit2_(ref ZStream strm, int windowBits, [MarshalAs(UnmanagedType.LPStr)]string version, int zstreamSize);

		[DllImport(ZlibLibrary, EntryPoint = "inflate", CallingConvention = CallingConvention.Cdecl)]
		internal static extern ReturnCode Inflate(ref ZStream strm, FlushType flush);

		[DllImport(ZlibLibrary, EntryPoint = "inflateEnd", CallingConvention = CallingConvention.Cdecl)]
		internal static extern ReturnCode InflateEnd(ref ZStream strm);

		/// <summary>
		/// windowBits follows zlib's convention: 8–15 for zlib-wrapped data, negative for raw
		/// deflate, plus 16 for gzip, e.g. 31.
		/// </summary>
		internal static ReturnCode InflateInit(ref ZStream strm, int windowBits)
		{
			// Marshal.SizeOf gives the unmanaged size of ZStream, which must match the native
			// z_stream for init to succeed.
			return InflateInit2_(ref strm, windowBits, ZLibVersion, Marshal.SizeOf(typeof(ZStream)));
		}

		// Compression Function
		// DLL Declarations
		[DllImport(ZlibLibrary, EntryPoint = "deflateInit_", CallingConvention = CallingConvention.Cdecl)]
		private static extern ReturnCode DeflateInit_(ref ZStream strm, CompressionLevel level, string version, int zstreamSize);

		[DllImport(ZlibLibrary, EntryPoint = "deflate", CallingConvention = CallingConvention.Cdecl)]
		internal static extern ReturnCode Deflate(ref ZStream strm, FlushType flush);

		[DllImport(ZlibLibrary, EntryPoint = "deflateEnd", CallingConvention = CallingConvention.Cdecl)]
		internal static extern ReturnCode DeflateEnd(ref ZStream strm);

		internal static ReturnCode DeflateInit(ref ZStream strm, CompressionLevel level)
		{
			// Same handshake as InflateInit; a mismatch in version or size makes the native call
			// return an error instead of initializing.
			return DeflateInit_(ref strm, level, ZLibVersion, Marshal.SizeOf(typeof(ZStream)));
		}

		internal static string GetErrorMessage(ReturnCode error)
		{
			switch(error)
			{
			case ReturnCode.Ok:
				return "No error";
			case ReturnCode.StreamEnd:
				return "End of stream reaced";
			case ReturnCode.NeedDict:
				return "A preset dictionary is needed";
			case ReturnCode.StreamError:
				return "Stream error";
			case ReturnCode.DataError:
				return "Data was corrupted";
			case ReturnCode.MemError:
				return "Out of memory";
			case ReturnCode.BufError:
				return "Not enough room in provided buffer";
			case ReturnCode.VersionError:
				return "Incompatible zlib library version";
			// Codes not in ReturnCode's known set fall through to a generic message rather than
			// throwing.
			default:
				return "Unknown error";
			}
		}
		
		/// <summary>
		/// Defines the version of the zlib library
		/// </summary>
		internal const string ZLibVersion = "1.2.8";
	}
}
