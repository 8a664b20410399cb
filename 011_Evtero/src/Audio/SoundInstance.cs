using System;

namespace Evtero.Audio
{
    /// <summary>
    /// One playing of a sound: Play, Pause, Resume and Stop, its volume, pan and looping. The
    /// device reports the end of playback on its own thread; the end is handled, and
    /// PlayingFinished raised, on the game thread.
    /// </summary>
    public abstract class SoundInstance : IDisposable
    {
        private readonly IThreadEnvironment threadEnvironment;
        private readonly AudioParameters audioParameters = new AudioParameters();
        private SoundState state = SoundState.Stopped;
        // Counts the plays, so that the end of an earlier play, reported late, is ignored.
        private int playId;

        protected SoundInstance(AudioManagerParameters parameters, IThreadEnvironment threadEnvironment)
        {
            this.threadEnvironment = threadEnvironment;
        }

        /// <summary>
        /// Raised on the game thread when the sound has played to its end (never while it loops).
        /// </summary>
        public event Action PlayingFinished;

        public bool Looping { get; set; }

        public float Volume
        {
            get { return audioParameters.Volume; }
            set
            {
                audioParameters.Volume = value;
                if (state == SoundState.Playing || state == SoundState.Paused)
                    InternalSetVolume(value);
            }
        }

        public float Pan
        {
            get { return audioParameters.Pan; }
            set
            {
                audioParameters.Pan = value;
                if (state == SoundState.Playing || state == SoundState.Paused)
                    InternalSetPan(value);
            }
        }

        public bool IsDisposed
        {
            get { return state == SoundState.Disposed; }
        }

        public bool IsPlaying()
        {
            return state == SoundState.Playing;
        }

        /// <summary>
        /// Starts from the beginning when stopped, resumes when paused, and does nothing while
        /// playing.
        /// </summary>
        public void Play()
        {
            if (state == SoundState.Paused)
            {
                Resume();
                return;
            }
            if (state != SoundState.Stopped)
                return;

            int id = ++playId;
            state = SoundState.Playing;
            if (!InternalPlay(() => threadEnvironment.SynchronizationContext.Post(_ => Finish(id), null)))
                state = SoundState.Stopped;
        }

        public void Pause()
        {
            if (state == SoundState.Playing)
            {
                InternalPause();
                state = SoundState.Paused;
            }
        }

        public void Resume()
        {
            if (state == SoundState.Paused)
            {
                InternalResume();
                state = SoundState.Playing;
            }
        }

        public virtual void Stop()
        {
            if (state == SoundState.Playing || state == SoundState.Paused)
            {
                InternalStop();
                state = SoundState.Stopped;
            }
        }

        /// <summary>
        /// Stops first, so the device gives every buffer back before the sound is released.
        /// </summary>
        public void Dispose()
        {
            Stop();
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            state = SoundState.Disposed;
        }

        protected AudioParameters GetAudioParameters()
        {
            return audioParameters;
        }

        /// <summary>
        /// Starts playing from the beginning and calls finished, on any thread, once the sound
        /// has played to its end. False when it could not start.
        /// </summary>
        protected abstract bool InternalPlay(Action finished);

        protected abstract void InternalPause();

        protected abstract void InternalResume();

        /// <summary>
        /// Stops playing and gives the device's player back.
        /// </summary>
        protected abstract void InternalStop();

        protected abstract void InternalSetPan(float value);

        protected abstract void InternalSetVolume(float value);

        /// <summary>
        /// A pause that came after the end does not keep the sound from finishing.
        /// </summary>
        private void Finish(int id)
        {
            if (id != playId || (state != SoundState.Playing && state != SoundState.Paused))
                return;
            Stop();
            var handler = PlayingFinished;
            if (handler != null)
                handler();
        }
    }
}
