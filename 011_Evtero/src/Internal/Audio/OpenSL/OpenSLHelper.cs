/*
 * Owns one OpenSL engine and a pool of native players grouped by PCM format, limited to a fixed
 * number of sources playing at once. Play takes a stopped player of the matching format, or
 * creates one, loads the buffer, applies pan and volume, and starts it. Stop halts a player and
 * frees its slot. Cleanup destroys every pooled player and then the engine. Play and Stop hold
 * lockObj. SetPan, SetVolume and Cleanup do not.
 */
using System;
using System.Collections.Generic;
using Evtero.Audio;
using Evtero.Internal.NativeBindings.OpenSL;
using Evtero.Internal.Audio;

namespace Evtero.Internal.Audio.OpenSL
{
    internal class OpenSLHelper : IOpenSLHelper
    {
        private IntPtr engine;
        /// <summary>
        /// Maps a packed format key to every player created for that format. Players stay in these
        /// lists until Cleanup.
        /// </summary>
        private Dictionary<uint, LinkedList<IntPtr>> playersDict;

        uint maxSourcesCount;
        /// <summary>
        /// Goes up by one for each player GetFreePlayer hands out and down by one for each Stop
        /// call with a non-zero handle. At maxSourcesCount, Play returns IntPtr.Zero.
        /// </summary>
        uint curSourcesCount;
        private object lockObj = new object();

        public OpenSLHelper(uint sourcesCount)
        {
            curSourcesCount = 0;
            maxSourcesCount = sourcesCount;

            SL.CreateEngine(out engine);
            playersDict = new Dictionary<uint, LinkedList<IntPtr>>();
        }

        public IntPtr Play(OpenSLAudioBuffer buffer, AudioParameters audioParametes, SL.BufferQueueDelegate callback = null, uint context = 0)
        {
            lock (lockObj)
            {
                // IntPtr.Zero means the source limit was reached or creation failed. Nothing is
                // played and the caller gets IntPtr.Zero.
                var ptrPlayer = GetFreePlayer(buffer.Channels, buffer.BitsPerSample, buffer.SampleRate);

                if (ptrPlayer != IntPtr.Zero)
                {
                    // The callback and its context are registered only when a callback is
                    // supplied.
                    if (callback != null)
                        SL.RegisterCallback(ptrPlayer, callback, context);

                    SL.SetBuffer(ptrPlayer, buffer.PtrPcmData, buffer.PcmDataSize);

                    SetPan(ptrPlayer, audioParametes.Pan);
                    SetVolume(ptrPlayer, audioParametes.Volume);

                    SL.Play(ptrPlayer);
                }

                return ptrPlayer;
            }
        }

        public void Stop(IntPtr player)
        {
            lock (lockObj)
            {
                if (player != IntPtr.Zero)
                {
                    SL.Pause(player);
                    SL.Stop(player);
                    // Frees one slot toward maxSourcesCount. The player stays in playersDict and
                    // can be reused once it reports stopped.
                    curSourcesCount--;
                }
            }
        }

        /// <summary>
        /// Pan is scaled by 1000 to a short, so -1 gives -1000, 0.5 gives 500 and 1 gives 1000.
        /// </summary>
        public void SetPan(IntPtr player, float value)//from -1.0 (left) to 1.0 (right)
        {
            SL.SetStereoPosition(player, (short)(value * 1000));
        }



        public void SetVolume(IntPtr player, float value)
        {
            // Converts linear gain to millibels: 20·log10 gives decibels, then ×100. Example: 0.5
            // → log10 −0.301 → −6.02 dB → −602. Gain 1 gives 0, and gain 0 gives −infinity, which
            // is clamped to −32768. Gains above 1 are clamped to 0.
            float vol = (float)(Math.Log10((double)value) * 20 * 100);
            vol = MathHelper.Clamp(vol, -32768, 0);

            SL.SetVolume(
                player, 
                (short)vol
                );
        }

        /// <summary>
        /// Destroys players before the engine that created them, then drops all references.
        /// </summary>
        public void Cleanup()
        {
            foreach (var sourceList in playersDict)
            {
                foreach (var player in sourceList.Value)
                {
                    SL.PlayerDone(player);
                }
            }

            SL.EngineDone(engine);
            playersDict.Clear();
            engine = IntPtr.Zero;
        }

        IntPtr GetFreePlayer(int channels, int bitsPerSample, int sampleRate)
        {
            LinkedList<IntPtr> players = null;

            if (curSourcesCount < maxSourcesCount)
            {
                // Packs the format into one key: sampleRate shifted left by 7, bitsPerSample
                // shifted left by 2, and channels in the low bits. Example: 44100 Hz, 16 bits, 2
                // channels → 5644800 | 64 | 2 = 5644866. The fields do not overlap while channels
                // is below 4 and bitsPerSample is below 32.
                uint key = (uint)(sampleRate << 7 | bitsPerSample << 2 | channels);
                if (playersDict.TryGetValue(key, out players))
                {
                    foreach (var player in players)
                    {
                        SL.PlayerState state;
                        SL.GetPlayerState(player, out state);

                        // Only stopped players are reused. Playing or paused players of the same
                        // format are skipped, and a new one is created.
                        if (state == SL.PlayerState.SL_PLAYSTATE_STOPPED)
                        {
                            curSourcesCount++;
                            return player;
                        }
                    }
                }
                else
                {
                    // The empty list is registered before creation, so it stays even if
                    // CreatePlayer fails.
                    players = new LinkedList<IntPtr>();
                    playersDict.Add(key, players);
                }

                IntPtr ptrPlayer = IntPtr.Zero;
                // OpenSL ES gives sampling rates in milliHertz, so 44100 is passed as 44100000.
                // bitsPerSample is cast directly to the sample-format value.
                SL.CreatePlayer(engine, out ptrPlayer, channels, (SL.SampleFormat)bitsPerSample, (SL.SamplingRate)(sampleRate * 1000));

                if (ptrPlayer != IntPtr.Zero)
                {
                    players.AddLast(ptrPlayer);
                    curSourcesCount++;
                    return ptrPlayer;
                }
            }
            return IntPtr.Zero;
        }

    }
}
