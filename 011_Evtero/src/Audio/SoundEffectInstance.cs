using System;

namespace Evtero.Audio
{
    /// <summary>
    /// Plays a SoundEffect; with Looping the device plays its buffer again each time it ends.
    /// </summary>
    public abstract class SoundEffectInstance : SoundInstance
    {
        protected SoundEffectInstance(AudioManagerParameters parameters, IThreadEnvironment threadEnvironment)
            : base(parameters, threadEnvironment)
        {
        }

        public SoundEffect SoundEffect { get; set; }

        public void Play(SoundEffect soundEffect)
        {
            SoundEffect = soundEffect;
            Play();
        }

        protected override bool InternalPlay(Action finished)
        {
            if (SoundEffect == null)
                return false;
            PlayBuffer(SoundEffect.Buffer, finished);
            return true;
        }

        /// <summary>
        /// Plays the buffer and calls callback, on any thread, once it has played through while
        /// Looping is off.
        /// </summary>
        protected abstract void PlayBuffer(AudioBuffer buffer, Action callback);
    }
}
