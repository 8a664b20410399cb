using System;
using System.Collections.Generic;
using System.IO;

namespace Evtero.Audio
{
    /// <summary>
    /// Makes the sounds of one audio device and keeps those it made, so that all can be paused
    /// together or released when the game ends.
    /// </summary>
    public abstract class AudioManager : IDisposable
    {
        protected List<SoundInstance> sounds = new List<SoundInstance>();

        protected AudioManagerParameters Parameters { get; } = new AudioManagerParameters();

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// A sound from whole PCM data.
        /// </summary>
        public abstract SoundEffect CreateSoundEffect(byte[] data, int channels, int bitsPerSample, int sampleRate);

        public abstract SoundEffectInstance CreateSoundEffectInstance();

        /// <summary>
        /// A song streamed from a compressed stream, which the song then owns.
        /// </summary>
        public abstract SongInstance CreateSongInstance(Stream stream);

        public abstract SongInstance CreateSongInstance(Stream stream, int buffersCount, int bufferSize);

        /// <summary>
        /// Keeps the sound; sounds disposed since the last call are dropped.
        /// </summary>
        protected void AddToList(SoundInstance sound)
        {
            lock (sounds)
            {
                sounds.RemoveAll(s => s.IsDisposed);
                sounds.Add(sound);
            }
        }

        /// <summary>
        /// Stops and disposes every sound this manager made.
        /// </summary>
        public void ReleaseAll()
        {
            lock (sounds)
            {
                foreach (var sound in sounds)
                    sound.Dispose();
                sounds.Clear();
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                    ReleaseAll();
                IsDisposed = true;
            }
        }
    }
}
