/*
 * Pairs a callback that takes an unsigned integer with an unsigned context value.
 */
using System;
using Evtero.Internal.NativeBindings.OpenSL;


namespace Evtero.Internal.Audio.OpenSL
{
    internal struct CallBackStruct
    {
        public Action<UInt32> CallBack;
        public UInt32 Context;
    }
}
