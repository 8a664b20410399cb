using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.Ogg
{
    /// <summary>
    /// The head of vorbis_info; the bitrate hints that follow rate are not read.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeVorbisInfo
    {
        private int version;
        public int Channels;
        // a C long
        private nint rate;

        public int Rate
        {
            get { return (int)rate; }
        }
    }
}
