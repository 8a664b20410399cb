/*
 * Native bitmap in native field order; row r begins at buffer + r * pitch, so pitch 12 puts the
 * 8-bit pixel at row 2, column 3 at byte 27.
 */
using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.FreeType
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct BitmapRec
    {
        internal int rows;
        internal int width;
        internal int pitch;
        internal IntPtr buffer;
        internal short num_grays;
        internal Pixel_Mode pixel_mode;
        internal byte palette_mode;
        internal IntPtr palette;
    }
}
