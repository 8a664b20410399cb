/*
 * Declares Cdecl callback signatures that native code calls to read, seek and tell within a stream
 * named by a numeric key instead of a managed reference.
 */
using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.Ogg
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate uint ReadFunctionDelegate(IntPtr ptr, uint size, uint nmemb, uint streamKey);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate int SeekFunctionDelegate(uint streamKey, long offset, NativeSeekMode whence);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate int TellFunctionDelegate(uint streamKey);
}
