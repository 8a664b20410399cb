/*
 * Native character map record: owning face pointer, encoding, platform id and encoding id, in
 * native order.
 */
using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.FreeType
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct CharMapRec
    {
        internal IntPtr face; // pointer to FaceRec object
        internal Encoding encoding;
        internal PlatformID platform_id;
        internal ushort encoding_id;
    }
}
