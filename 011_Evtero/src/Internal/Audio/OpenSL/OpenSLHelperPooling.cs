/*
 * Variant of the OpenSL player pool that tracks each native player in an OpenSLSource record with
 * a Busy flag. It detects finished buffers by polling on its own thread. Play claims a non-busy
 * source of the matching format, or creates one, stores the caller's callback as an Action<uint>
 * and starts playback. Every 5 ms the polling thread checks busy sources and runs the callbacks of
 * finished ones outside the lock. Stop marks a source free again. Cleanup stops the thread before
 * freeing the native players and the engine. lockObj guards the dictionaries and counters shared
 * by caller threads and the polling thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Evtero.Audio;
using Evtero.Internal.NativeBindings.OpenSL;

namespace Evtero.Internal.Audio.OpenSL
{
    /// <summary>
    /// One pooled native player. Busy is set when GetFreePlayer hands it out and cleared by Stop.
    /// CallBack and Context are what the polling thread invokes when the buffer finishes.
    /// </summary>
    class OpenSLSource
    {
        public IntPtr Player;
        public bool Busy;
        public SL.PlayerState State;
        public Action<uint> CallBack;
        public uint Context;
    }

    internal class OpenSLHelperPooling : IOpenSLHelper
    {
        private IntPtr engine;
        /// <summary>
        /// Groups sources by the packed format key, as in OpenSLHelper.
        /// </summary>
        private Dictionary<uint, LinkedList<OpenSLSource>> playersDict;
        /// <summary>
        /// Indexes the same source records by handle value, so Stop can find a source from its
        /// IntPtr.
        /// </summary>
        private Dictionary<long, OpenSLSource> allPlayersDict;

        private uint maxSourcesCount;
        private uint curSourcesCount;
        private readonly object lockObj = new object();

        /// <summary>
        /// Volatile, so the polling loop sees the flag that Cleanup sets on another thread.
        /// </summary>
        volatile bool cancelPooling;
        private Thread poolingThread;

        public OpenSLHelperPooling(uint sourcesCount)
        {
            curSourcesCount = 0;
            maxSourcesCount = sourcesCount;

            SL.CreateEngine(out engine);
            playersDict = new Dictionary<uint, LinkedList<OpenSLSource>>();
            allPlayersDict = new Dictionary<long, OpenSLSource>();

            // A new Thread is a foreground thread by default, so this loop runs until Cleanup sets
            // cancelPooling and joins it.
            poolingThread = new Thread(Pooling);
            poolingThread.Start();

        }

        void Pooling()
        {
            // Reused on every pass and cleared after the callbacks run.
            List<CallBackStruct> callbacksToRun = new List<CallBackStruct>();
            

            while (!cancelPooling)
            {
                lock (lockObj)
                {
                    foreach (var sourceList in playersDict)
                    {
                        foreach (var source in sourceList.Value)
                        {
                            if (source.Busy)
                            {
                                SL.BufferState bufferState;
                                SL.GetBufferState(source.Player, out bufferState);

                                // The callback is queued again on every pass for as long as the
                                // source stays busy and the state stays finished. It repeats until
                                // Stop clears Busy or the reported state changes.
                                if (bufferState == SL.BufferState.SL_PLAYSTATE_BUFFER_FINISH && source.CallBack != null)
                                {
                                    callbacksToRun.Add(new CallBackStruct { CallBack = source.CallBack, Context = source.Context });
                                }
                            }
                        }
                    }
                }

                if (callbacksToRun.Count > 0)
                {
                    // Callbacks run after lockObj is released, so the pool is not held while song
                    // or effect code runs.
                    for (int i = 0; i < callbacksToRun.Count; i++)
                    {
                        callbacksToRun[i].CallBack(callbacksToRun[i].Context);
                    }

                    callbacksToRun.Clear();
                }

                // Polling every 5 ms delays a completion callback by up to about that long, plus
                // the time for the scan.
                Thread.Sleep(5);
            }
        }

        public IntPtr Play(OpenSLAudioBuffer buffer, AudioParameters audioParameters, SL.BufferQueueDelegate callback = null, uint context = 0)
        {
            
            lock (lockObj)
            {
                var channels = buffer.Channels;
                var bitsPerSample = buffer.BitsPerSample;
                var sampleRate = buffer.SampleRate;

                Action<uint> queueCallBack = null;
                if (callback != null)
                    queueCallBack = (ctx) => 
                        {
                            callback(IntPtr.Zero, ctx);
                        };

                // The callback and context are stored on the source inside GetFreePlayer, under
                // the same lock the polling thread takes.
                var ptrPlayer = GetFreePlayer(channels, bitsPerSample, sampleRate, queueCallBack, context);

                if (ptrPlayer != IntPtr.Zero)
                {
                    SL.RegisterFinishBufferCallback(ptrPlayer);
                    SL.SetBuffer(ptrPlayer, buffer.PtrPcmData, buffer.PcmDataSize);

                    SetPan(ptrPlayer, audioParameters.Pan);
                    SetVolume(ptrPlayer, audioParameters.Volume);

                    SL.Play(ptrPlayer);
                }

                return ptrPlayer;
            }
        }


        public void SetPan(IntPtr player, float value)
        {
            //from -1.0 (left) to 1.0 (right)
            SL.SetStereoPosition(player, (short)(value * 1000));
        }

        public void SetVolume(IntPtr player, float value)
        {
            // Same linear-to-millibel conversion as OpenSLHelper. 0.5 gives −602, and 0 is clamped
            // to −32768.
            float vol = (float)(Math.Log10(value) * 20 * 100);
            vol = MathHelper.Clamp(vol, -32768, 0);

            SL.SetVolume(
                player,
                (short)vol);
        }

        public void Stop(IntPtr player)
        {
            OpenSLSource source;
            lock (lockObj)
            {
                if (player != IntPtr.Zero)
                {
                    SL.Pause(player);
                    SL.Stop(player);
                    // Frees one slot toward maxSourcesCount.
                    curSourcesCount--;

                    if (allPlayersDict.TryGetValue(player.ToInt64(), out source))
                    {
                        // Clearing Busy and CallBack stops the polling thread from firing this
                        // source again. The native player stays pooled for reuse.
                        source.Busy = false;
                        source.CallBack = null;
                        source.Context = 0;
                    }
                }
            }
        }

        public void Cleanup()
        {
            cancelPooling = true;
            // Joining before PlayerDone ensures the polling loop is no longer querying players
            // that are about to be destroyed.
            poolingThread.Join();

            foreach (var source in allPlayersDict.Values)
            {
                SL.PlayerDone(source.Player);
            }

            SL.EngineDone(engine);
            playersDict.Clear();
            allPlayersDict.Clear();
            engine = IntPtr.Zero;
        }

        IntPtr GetFreePlayer(int channels, int bitsPerSample, int sampleRate, Action<uint> callback, uint context)
        {
            LinkedList<OpenSLSource> players = null;
            
            if (curSourcesCount < maxSourcesCount)
            {
                uint key = (uint)(sampleRate << 7 | bitsPerSample << 2 | channels);
                if (playersDict.TryGetValue(key, out players))
                {
                    foreach (var source in players)
                    {
                        // A source is free by its Busy flag alone. Unlike OpenSLHelper, the native
                        // player state is not queried.
                        if (!source.Busy)
                        {
                            source.Busy = true;
                            source.State = SL.PlayerState.SL_PLAYSTATE_PLAYING;
                            source.CallBack = callback;
                            source.Context = context;
                            
                            curSourcesCount++;
                            return source.Player;
                        }
                    }
                }
                else
                {
                    players = new LinkedList<OpenSLSource>();
                    playersDict.Add(key, players);
                }

                IntPtr ptrPlayer = IntPtr.Zero;
                SL.CreatePlayer(engine, out ptrPlayer, channels, (SL.SampleFormat)bitsPerSample, (SL.SamplingRate)(sampleRate * 1000));

                if (ptrPlayer != IntPtr.Zero)
                {
                    // A new source is registered as busy right away, so the next poll already
                    // checks its buffer.
                    var source = new OpenSLSource 
                    { 
                        Player = ptrPlayer, 
                        Busy = true, 
                        State = SL.PlayerState.SL_PLAYSTATE_PLAYING, 
                        CallBack = callback, 
                        Context = context 
                    };

                    players.AddLast(source);
                    // Also indexed by handle, so Stop can release it later.
                    allPlayersDict.Add(source.Player.ToInt64(), source);

                    curSourcesCount++;
                    return ptrPlayer;
                }
            }
            return IntPtr.Zero;
            
        }
    }

}
