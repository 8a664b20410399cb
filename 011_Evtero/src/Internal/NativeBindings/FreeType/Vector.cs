using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.FreeType
{
    /// <summary>
    /// FT_Vector: two positions, pointer-sized like the library's long; read as ints.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Vector
    {
        private IntPtr _x;
        private IntPtr _y;

        internal int x
        {
            get { return (int)_x; }
        }

        internal int y
        {
            get { return (int)_y; }
        }
    }
}
