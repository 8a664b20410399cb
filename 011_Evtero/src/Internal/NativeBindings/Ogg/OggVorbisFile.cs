using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.Ogg
{
    /// <summary>
    /// libvorbisfile (Debian's libvorbisfile3). The C longs it returns come back as int, whose low
    /// half holds every value these calls give; the ones it takes are nint.
    /// </summary>
    internal static class OggVorbisFile
    {
        private const string libName = "libvorbisfile.so.3";

        /// <summary>
        /// The datasource is handed back to every callback as their stream key; it must not be 0,
        /// which libvorbisfile takes for "no stream".
        /// </summary>
        [DllImport(libName, EntryPoint = "ov_open_callbacks", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int NativeOpenCallbacks(nuint datasource, IntPtr vorbisFile, IntPtr initial, nint initialBytes,
            NativeCallbacks callbacks);

        /// <summary>
        /// Returns a pointer to the vorbis_info of a link, -1 for the current one.
        /// </summary>
        [DllImport(libName, EntryPoint = "ov_info", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr NativeGetInfo(IntPtr vorbisFile, int link);

        /// <summary>
        /// Samples per channel of a link, or of the whole file for -1; negative for an error.
        /// </summary>
        [DllImport(libName, EntryPoint = "ov_pcm_total", CallingConvention = CallingConvention.Cdecl)]
        internal static extern long NativeGetLength(IntPtr vorbisFile, int link);

        /// <summary>
        /// Seconds of a link, or of the whole file for -1.
        /// </summary>
        [DllImport(libName, EntryPoint = "ov_time_total", CallingConvention = CallingConvention.Cdecl)]
        internal static extern double NativeGetDuration(IntPtr vorbisFile, int link);

        /// <summary>
        /// Decodes up to length bytes; returns the bytes written, 0 at the end of the stream, or a
        /// negative error.
        /// </summary>
        [DllImport(libName, EntryPoint = "ov_read", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int NativeRead(IntPtr vorbisFile, IntPtr buffer, int length, int bigEndian, int wordSize,
            int signed, out int bitstream);

        [DllImport(libName, EntryPoint = "ov_seekable", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int NativeIsSeekable(IntPtr vorbisFile);

        /// <summary>
        /// Seeks to a sample (per channel); returns 0, or a negative error.
        /// </summary>
        [DllImport(libName, EntryPoint = "ov_pcm_seek", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int NativeSeek(IntPtr vorbisFile, long sample);

        /// <summary>
        /// Frees what libvorbisfile allocated for the file, not the OggVorbis_File itself.
        /// </summary>
        [DllImport(libName, EntryPoint = "ov_clear", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int NativeClear(IntPtr vorbisFile);
    }
}
