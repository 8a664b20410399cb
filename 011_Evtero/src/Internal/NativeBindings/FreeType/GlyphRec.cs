using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.FreeType
{
    /// <summary>
    /// FT_GlyphRec, the head of every glyph object FT_Get_Glyph makes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct GlyphRec
    {
        internal IntPtr library;
        internal IntPtr clazz;
        internal uint format;
        internal Vector advance;
    }
}
