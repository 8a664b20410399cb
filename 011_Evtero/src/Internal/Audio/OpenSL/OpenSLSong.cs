/*
 * Streams a song through OpenSL by moving a fixed set of PCM buffers between a free queue and a
 * playing queue. The base SongInstance drives decoding: WaitAndDequeueBuffer blocks until a buffer
 * is free, the decoder fills it, and EnqueueBuffer queues it for playback. When the helper reports
 * a finished buffer, the static UpdateBuffers finds the instance by its key. It returns the head
 * buffer to the free queue, points the player at the next non-empty buffer, and wakes the decoder.
 * When nothing is left to play, the end callback runs. lockObj guards both queues between the
 * decoder and callback threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Evtero.Audio;
using Evtero.Internal;
using Evtero.Internal.NativeBindings.OpenSL;

namespace Evtero.Internal.Audio.OpenSL
{
    internal class OpenSLSong : SongInstance
    {
        /// <summary>
        /// Maps a uint key to the instance, because the helper's callback carries only that integer
        /// as context.
        /// </summary>
        private static KeyInstanceMap<OpenSLSong> map = new KeyInstanceMap<OpenSLSong>();

        private IntPtr player = IntPtr.Zero;
        private object lockObj = new object();

        private Action callback;

        private IOpenSLHelper slHelper;
        private EventWaitHandle decodeEvent;

        private Queue<OpenSLAudioBuffer> playingQueue;
        /// <summary>
        /// The head of playingQueue is the buffer currently set on the player. A buffer handed to
        /// the decoder sits in neither queue until EnqueueBuffer.
        /// </summary>
        private Queue<OpenSLAudioBuffer> freeQueue;

        uint ownPoolKey;

        public OpenSLSong(
            AudioManagerParameters parameters,
            IPlatform platform,
            IOpenSLHelper helper,
            Stream stream,
            IAudioDecoder decoder,
            Int32 buffersCount,
            Int32 bufferSize
            )
            : base(parameters, platform.GameThreadEnvironment, stream, decoder)
        {
            // Key is passed to Play as callback context and removed from the map in Dispose.
            ownPoolKey = map.AllocKey(this);

            slHelper = helper;
            decodeEvent = new AutoResetEvent(false);

            playingQueue = new Queue<OpenSLAudioBuffer>();
            freeQueue = new Queue<OpenSLAudioBuffer>();

            // All buffers start free, ready for the decoder to fill.
            for (int i = 0; i < buffersCount; i++)
            {
                var buffer = new OpenSLAudioBuffer(bufferSize);
                freeQueue.Enqueue(buffer);
            }
        }

        protected override bool PlayBuffersQueue(Action callback)
        {
            OpenSLAudioBuffer buffer;
            lock (lockObj)
            {
                // Moves every free buffer into the playing order. Only the first is submitted now,
                // and UpdateBuffers submits the rest as each one finishes.
                while (freeQueue.Count != 0)
                {
                    playingQueue.Enqueue(freeQueue.Dequeue());
                }

                this.callback = callback;
                // Peek throws InvalidOperationException if both queues are empty, for example when
                // buffersCount is 0.
                buffer = playingQueue.Peek();
            }

            player = slHelper.Play(buffer, GetAudioParameters(), UpdateBuffers, ownPoolKey);

            // False when the helper returns IntPtr.Zero, meaning the source limit was reached or
            // player creation failed.
            if (player != IntPtr.Zero)
                   return true;

               return false;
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
            // Playback is stopped before the buffers are reclaimed, so no queued buffer is still
            // being read by the player.
            slHelper.Stop(player);
            player = IntPtr.Zero;

            lock (lockObj)
            {
                while (playingQueue.Count != 0)
                {
                    freeQueue.Enqueue(playingQueue.Dequeue());
                }
            }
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
                    // Only buffers currently in freeQueue are disposed here.
                    foreach (var item in freeQueue)
                    {
                        item.Dispose();
                    }

                    // After removal, the static UpdateBuffers finds no instance for this key and
                    // does nothing.
                    map.Remove(ownPoolKey);

                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Called for each finished buffer. Example: playingQueue [A full, B size 0, C full] when A
        /// ends. A goes to free, B is skipped to free, C is set on the player, and the loop breaks.
        /// If the queue empties, enqueuedBuffer stays null and the end callback runs.
        /// </summary>
        void UpdateBuffers()
        {
            OpenSLAudioBuffer buffer;
            OpenSLAudioBuffer enqueuedBuffer = null;

            lock (lockObj)
            {
                if (playingQueue.Count != 0)
                {
                    buffer = playingQueue.Dequeue();
                    freeQueue.Enqueue(buffer);
                }

                // Repeats only after discarding a zero-size buffer, and exits with null once
                // playingQueue is empty.
                do
                {
                    enqueuedBuffer = null;

                    if (playingQueue.Count != 0)
                    {
                        enqueuedBuffer = playingQueue.Peek();
                        if (enqueuedBuffer.PcmDataSize > 0)
                        {
                            SL.SetBuffer(player, enqueuedBuffer.PtrPcmData, enqueuedBuffer.PcmDataSize);
                            break;
                        }
                        else
                        {
                            buffer = playingQueue.Dequeue();
                            freeQueue.Enqueue(buffer);
                        }

                    }
                }
                while (enqueuedBuffer != null);

            }

            // The end callback runs outside the lock.
            if (enqueuedBuffer == null && callback != null)
                callback();

            // Always signals, so the decoder wakes to refill the freed buffer or to notice the
            // end.
            decodeEvent.Set();
        }

        protected override IEnumerable<AudioBuffer> GetAllBuffers()
        {
            // Stopping first returns every playing buffer to freeQueue. The live queue is
            // returned, not a copy.
            InternalStop();
            return freeQueue;
        }

        protected override AudioBuffer WaitAndDequeueBuffer()
        {
            // AutoResetEvent releases one waiter per Set. If nothing is free on waking, for
            // example after CancelWait, null is returned.
            decodeEvent.WaitOne();
            OpenSLAudioBuffer buffer = null;

            lock (lockObj)
            {
                if (freeQueue.Count != 0)
                    buffer = freeQueue.Dequeue();
            }

            return buffer;
        }

        protected override void EnqueueBuffer(AudioBuffer buffer)
        {
            var sl_buffer = buffer as OpenSLAudioBuffer;

            lock (lockObj)
            {
                playingQueue.Enqueue(sl_buffer);
                // A count of 1 means the player had nothing queued, so this buffer is submitted
                // directly. Otherwise UpdateBuffers reaches it in order.
                if (playingQueue.Count == 1)
                    SL.SetBuffer(player, sl_buffer.PtrPcmData, sl_buffer.PcmDataSize);
            }
        }

        protected override void CancelWait()
        {
            // Wakes a decoder blocked in WaitAndDequeueBuffer, which then returns null if no
            // buffer is free.
            decodeEvent.Set();
        }


        /// <summary>
        /// Static entry point with the BufferQueueDelegate shape. The interface pointer is ignored,
        /// and context is this song's map key.
        /// </summary>
        static void UpdateBuffers(IntPtr itf, uint context)
        {
            var song = map.GetInstance(context);
            if (song != null)
                song.UpdateBuffers();
        }
    }
}
