using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.FreeType
{
    /// <summary>
    /// Glyphs rendered into one 8-bit coverage bitmap of rows x width pixels, pitch bytes a row;
    /// the buffer is unmanaged memory that FT_EX_Done_GlyphBatch frees.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct FT_EX_GlyphBatch
    {
        internal int rows;
        internal int width;
        internal int pitch;
        internal IntPtr buffer;
    }
}
