using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Evtero.Audio
{
    /// <summary>
    /// Streams a song through a few buffers: a decoder thread fills each buffer the device has
    /// played and queues it again while the device plays the others. The song has played to its
    /// end when the decoder has reached the end of the stream (Looping starts it again instead)
    /// and the device has played every queued buffer.
    /// </summary>
    public abstract class SongInstance : SoundInstance
    {
        private readonly Stream stream;
        private readonly IAudioDecoder decoder;
        private Thread decodeThread;
        private volatile bool stopDecoding;
        private Action finished;

        // Guards the two flags below, which the decoder thread and the device's thread share.
        private readonly object queueLock = new object();
        private bool endOfStream;
        // The device has played every buffer queued so far.
        private bool drained;

        protected SongInstance(AudioManagerParameters parameters, IThreadEnvironment threadEnvironment, Stream stream,
            IAudioDecoder decoder)
            : base(parameters, threadEnvironment)
        {
            this.stream = stream;
            this.decoder = decoder;
        }

        /// <summary>
        /// Blocks until the device has played a buffer and returns it; null when woken by
        /// CancelWait with no buffer free.
        /// </summary>
        protected abstract AudioBuffer WaitAndDequeueBuffer();

        /// <summary>
        /// Stops the device and returns every buffer.
        /// </summary>
        protected abstract IEnumerable<AudioBuffer> GetAllBuffers();

        /// <summary>
        /// Starts the device on the filled buffers; it calls callback whenever it has played all
        /// it was given. False when no player could be had.
        /// </summary>
        protected abstract bool PlayBuffersQueue(Action callback);

        /// <summary>
        /// Queues a filled buffer behind those the device is playing.
        /// </summary>
        protected abstract void EnqueueBuffer(AudioBuffer buffer);

        /// <summary>
        /// Wakes WaitAndDequeueBuffer.
        /// </summary>
        protected abstract void CancelWait();

        public override void Stop()
        {
            if (decodeThread != null)
            {
                stopDecoding = true;
                CancelWait();
                decodeThread.Join();
                decodeThread = null;
            }
            base.Stop();
        }

        protected override bool InternalPlay(Action finished)
        {
            this.finished = finished;
            if (decoder.CanSeek())
                decoder.Seek(0);

            drained = false;
            foreach (var buffer in GetAllBuffers())
                endOfStream = Fill(buffer);
            if (!PlayBuffersQueue(OnQueueDrained))
            {
                // gives the buffers back
                InternalStop();
                return false;
            }

            if (!endOfStream)
            {
                stopDecoding = false;
                decodeThread = new Thread(Decode) { IsBackground = true, Name = "Song decoder" };
                decodeThread.Start();
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed && disposing)
            {
                decoder.Dispose();
                stream.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Decode()
        {
            while (!stopDecoding)
            {
                var buffer = WaitAndDequeueBuffer();
                if (buffer == null)
                    continue;

                bool atEnd = Fill(buffer);
                bool ended;
                lock (queueLock)
                {
                    endOfStream = atEnd;
                    // An empty buffer after the device ran dry: nothing is left to play, and the
                    // device won't call back for an empty buffer.
                    ended = drained && buffer.PcmDataSize == 0;
                    if (buffer.PcmDataSize > 0)
                        drained = false;
                    // Even an empty one, so that every buffer stays in the device's queues.
                    EnqueueBuffer(buffer);
                }
                if (ended)
                    finished();
                if (atEnd)
                    return;
            }
        }

        /// <summary>
        /// Called by the device when it has played every buffer it was given: the end of the
        /// song, or the decoder falling behind.
        /// </summary>
        private void OnQueueDrained()
        {
            bool ended;
            lock (queueLock)
            {
                drained = true;
                ended = endOfStream;
            }
            if (ended)
                finished();
        }

        /// <summary>
        /// Fills the buffer from the decoder; true when the stream has ended. With Looping the
        /// stream starts again to fill the rest; one that gives nothing after that ends all the
        /// same.
        /// </summary>
        private bool Fill(AudioBuffer buffer)
        {
            byte[] data = buffer.PcmData();
            int size = buffer.BufferSize;
            int count = decoder.Read(data, 0, size);
            bool atEnd = count < size;
            while (atEnd && Looping && decoder.CanSeek())
            {
                decoder.Seek(0);
                int read = decoder.Read(data, count, size - count);
                if (read == 0)
                    break;
                count += read;
                atEnd = count < size;
            }
            buffer.ApplyPcmData(decoder.Channels, decoder.BitsPerSample, decoder.Rate, count);
            return atEnd;
        }
    }
}
