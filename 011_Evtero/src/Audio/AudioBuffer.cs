using System;

namespace Evtero.Audio
{
    /// <summary>
    /// PCM samples and their format, in a buffer the device can play. PcmDataSize is how many of
    /// the BufferSize bytes hold samples.
    /// </summary>
    public abstract class AudioBuffer : IDisposable
    {
        public abstract byte[] PcmData();

        public abstract int BufferSize { get; }

        public abstract int Channels { get; protected set; }

        public abstract int BitsPerSample { get; protected set; }

        public abstract int SampleRate { get; protected set; }

        public abstract int PcmDataSize { get; protected set; }

        public abstract void ApplyPcmData(int channels, int bitsPerSample, int sampleRate, int pcmDataSize);

        protected bool IsDisposed { get; private set; }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            IsDisposed = true;
        }
    }
}
