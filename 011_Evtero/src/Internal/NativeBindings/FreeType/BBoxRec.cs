/*
 * Native bounding box: minimum and maximum coordinates in pointer-sized fields.
 */
using System;

namespace Evtero.Internal.NativeBindings.FreeType
{
    internal struct BBoxRec
    {
        internal IntPtr xMin;
        internal IntPtr yMin;
        internal IntPtr xMax;
        internal IntPtr yMax;
    }
}
