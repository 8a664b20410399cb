using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.Ogg
{
    /// <summary>
    /// OggVorbis_File, only reserved: libvorbisfile fills and reads it, the engine allocates it.
    /// 944 bytes is its size on 64-bit Linux (libvorbisfile 1.3).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 944)]
    internal struct NativeOggVorbisFile
    {
    }
}
