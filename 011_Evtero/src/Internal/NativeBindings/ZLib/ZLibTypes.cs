/*
 * Mirrors the native zlib stream structure and its return, flush and data-type codes for interop.
 * The struct relies on default sequential layout, so its field order and types must match the
 * native structure.
 */
using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.ZLib
{
	internal struct ZStream
	{
		public IntPtr next_in;
		public uint avail_in;
		public uint total_in;
		public IntPtr next_out;
		public uint avail_out;
		public uint total_out;
		private IntPtr msgPtr;
		/// <summary>
		/// Reads the native message pointer on each access and returns null when no message is set.
		/// </summary>
		public string msg { get { return msgPtr == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(msgPtr); } }
		private IntPtr state;
		private IntPtr zalloc;
		private IntPtr zfree;
		private IntPtr opaque;
		public DataType data_type;
		public uint adler;
		private uint reserved;
	}

	internal enum ReturnCode
	{
		Ok = 0,
		StreamEnd = 1,
		NeedDict = 2,
		Errno = -1,
		StreamError = -2,
		DataError = -3,
		MemError = -4,
		BufError = -5,
		VersionError = -6
	}

	internal enum FlushType
	{
		NoFlush = 0,
		PartialFlush = 1,	// deprecated, use ZSyncFlush
		SyncFlush = 2,
		FullFlush = 3,
		Finish = 4
	}

	internal enum DataType
	{
		Binary = 0,
		Ascii = 1,
		Unknown = 2	// actually reserved
	}
}
