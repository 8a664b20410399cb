using System;

namespace Evtero.Internal.NativeBindings.FreeType
{
    // available only on iOS and Android

    internal struct Data
    {
        /// <summary>
        /// Pointer and byte length of a native memory block.
        /// </summary>
        public IntPtr pointer;
        public int length;
    }
}
