using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.Ogg
{
    /// <summary>
    /// ov_callbacks: read, seek, close and tell, in that order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeCallbacks
    {
        public ReadFunctionDelegate ReadFunction;
        public SeekFunctionDelegate SeekFunction;
        /// <summary>
        /// Left zero: ov_clear then leaves the stream open for its owner to close.
        /// </summary>
        public IntPtr CloseFunction;
        public TellFunctionDelegate TellFunction;
    }
}
