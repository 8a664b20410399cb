/*
 * OpenSL playback helper: Play starts a buffer with a queue callback and a context value. It
 * returns a native player handle, which SetPan, SetVolume and Stop then take.
 */
using System;
using Evtero.Internal.NativeBindings.OpenSL;
using Evtero.Audio;


namespace Evtero.Internal.Audio.OpenSL
{
    internal interface IOpenSLHelper
    {
		IntPtr Play(OpenSLAudioBuffer buffer, AudioParameters audioParameters, SL.BufferQueueDelegate callback, UInt32 context);
		void SetPan(IntPtr player, float value);
		void SetVolume(IntPtr player, float value);
		void Cleanup();
		void Stop(IntPtr player);
    }
}
