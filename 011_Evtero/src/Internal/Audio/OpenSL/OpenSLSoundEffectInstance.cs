/*
 * Plays one in-memory PCM buffer for a sound effect through the shared IOpenSLHelper. Looping
 * works by resubmitting the same buffer each time the helper reports it finished. Each instance
 * registers in a static key map, so the static LoopingCallback, which receives only a uint
 * context, reaches the right instance. Pause and resume call SL directly, while stop, pan and
 * volume go through the helper.
 */
using System;
using Evtero.Audio;
using Evtero.Internal.NativeBindings.OpenSL;

namespace Evtero.Internal.Audio.OpenSL
{
    internal class OpenSLSoundEffectInstance : SoundEffectInstance
    {
        /// <summary>
        /// Key-to-instance map used by the static callback. The key is allocated in the constructor
        /// and removed in Dispose.
        /// </summary>
        static KeyInstanceMap<OpenSLSoundEffectInstance> map = new KeyInstanceMap<OpenSLSoundEffectInstance>();

        private Action callback;
        private IOpenSLHelper slHelper;

        uint ownPoolKey;
        OpenSLAudioBuffer slBuffer;


        IntPtr player = IntPtr.Zero;

        public OpenSLSoundEffectInstance(AudioManagerParameters parameters, IPlatform platform, IOpenSLHelper slHelper)
            : base(parameters, platform.GameThreadEnvironment)
        {
            this.slHelper = slHelper;
            ownPoolKey = map.AllocKey(this);
        }

        static void LoopingCallback(IntPtr itf, uint context)
        {
            var sndEffect = map.GetInstance(context);
            if (sndEffect != null)
                sndEffect.LoopingCallback();
        }

        /// <summary>
        /// While Looping is true, the finished buffer is resubmitted and the completion callback is
        /// not run. Otherwise the callback from PlayBuffer runs.
        /// </summary>
        void LoopingCallback()
        {
            if (Looping)
            {
                SL.SetBuffer(player, slBuffer.PtrPcmData, slBuffer.PcmDataSize);
            }
            else if (callback != null)
            {
                callback();
            }
        }

        protected override void PlayBuffer(AudioBuffer buffer, Action callback)
        {
            // Resetting first means a null buffer or empty PCM leaves no handle, and both helpers
            // ignore Stop with IntPtr.Zero.
            player = IntPtr.Zero;
            if (buffer == null)
                return;
            
            this.callback = callback;

            // A buffer that is not an OpenSLAudioBuffer becomes null here, and the PcmData call
            // then throws NullReferenceException.
            slBuffer = buffer as OpenSLAudioBuffer;
            if (slBuffer.PcmData() != null)
                player = slHelper.Play(slBuffer, GetAudioParameters(), LoopingCallback, ownPoolKey);
        }


        protected override void InternalPause()
        {
            SL.Pause(player);
        }

        protected override void InternalResume()
        {
            SL.Play(player);
        }

        protected override void InternalStop()
        {
            slHelper.Stop(player);
            player = IntPtr.Zero;
        }

        protected override void InternalSetPan(Single value)
        {
            slHelper.SetPan(player, value);
        }

        protected override void InternalSetVolume(Single value)
        {
            slHelper.SetVolume(player, value);
        }

        protected override void Dispose(Boolean disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // After removal, the static LoopingCallback finds no instance and ignores late
                    // completions.
                    map.Remove(ownPoolKey);
                }
            }

            base.Dispose(disposing);
        }
    }
}
