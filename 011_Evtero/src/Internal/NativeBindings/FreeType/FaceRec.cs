using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.FreeType
{
    /// <summary>
    /// FT_FaceRec up to charmap, field for field; FT_Long fields are pointer-sized, as the
    /// library's long is where it runs (Android, Linux).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct FaceRec
    {
        internal IntPtr num_faces;
        internal IntPtr face_index;
        internal IntPtr face_flags;
        internal IntPtr style_flags;
        internal IntPtr num_glyphs;
        internal IntPtr family_name;
        internal IntPtr style_name;
        internal int num_fixed_sizes;
        internal IntPtr available_sizes;
        internal int num_charmaps;
        internal IntPtr charmaps;
        internal IntPtr generic_data;
        internal IntPtr generic_finalizer;
        internal BBoxRec bbox;
        internal ushort units_per_EM;
        internal short ascender;
        internal short descender;
        internal short height;
        internal short max_advance_width;
        internal short max_advance_height;
        internal short underline_position;
        internal short underline_thickness;
        /// <summary>
        /// The glyph slot (GlyphSlotRec) that FT_Load_Glyph fills.
        /// </summary>
        internal IntPtr glyph;
        /// <summary>
        /// The current size (SizeRec).
        /// </summary>
        internal IntPtr size;
        internal IntPtr charmap;
    }
}
