using System;

namespace Evtero.Audio
{
    /// <summary>
    /// Turns a compressed stream into PCM samples for a song.
    /// </summary>
    public interface IAudioDecoder : IDisposable
    {
        int Channels { get; }

        int Rate { get; }

        int BitsPerSample { get; }

        /// <summary>
        /// Fills up to length bytes; fewer only at the end of the stream.
        /// </summary>
        int Read(byte[] buffer, int offset, int length);

        bool CanSeek();

        /// <summary>
        /// Seeks to a sample (per channel); Seek(0) starts the stream again.
        /// </summary>
        long Seek(long offset);
    }
}
