using System;
using System.Diagnostics;
using System.IO;
using Evtero.Internal.Audio.OpenSL;
using Xunit;

namespace BrivaRix.Tests.Evtero.Audio
{
    /// <summary>
    /// Sounds played through the engine's OpenSL path on the silent stand-in of the device
    /// (stubs/OpenSL), which takes as long to play a buffer as its samples last.
    /// </summary>
    public class OpenSLPlaybackTests
    {
        const int Rate = 22050;
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(20);

        [Fact]
        public void SongStreamsToItsEndAndPlaysAgain()
        {
            var game = new GameThread();
            // one player only: the second play needs the first to have given it back
            var helper = new OpenSLHelper(1);
            try
            {
                var manager = new OpenSLAudioManager(game.Platform, helper);
                // half a second, in buffers the decoder thread refills as they are played
                var song = manager.CreateSongInstance(new MemoryStream(Sounds.OggTone(Rate / 2, 2, Rate)), 2, 4096);
                Assert.NotNull(song);
                int finished = 0;
                song.PlayingFinished += () => finished++;

                for (int play = 1; play <= 2; play++)
                {
                    var clock = Stopwatch.StartNew();
                    song.Play();
                    Assert.True(song.IsPlaying());
                    Assert.True(game.RunUntil(() => finished == play, Timeout));
                    Assert.True(clock.Elapsed >= TimeSpan.FromSeconds(0.45), $"ended after {clock.Elapsed}");
                    Assert.False(song.IsPlaying());
                }
                manager.Dispose();
            }
            finally
            {
                helper.Cleanup();
            }
        }

        [Fact]
        public void LoopingEffectPlaysUntilLoopingIsTurnedOff()
        {
            var game = new GameThread();
            var helper = new OpenSLHelperPooling(1);
            try
            {
                var manager = new OpenSLAudioManager(game.Platform, helper);
                var effect = manager.CreateSoundEffect(Sounds.Tone(Rate / 10, 1), 1, 16, Rate);
                var instance = manager.CreateSoundEffectInstance();
                bool finished = false;
                instance.PlayingFinished += () => finished = true;
                instance.Looping = true;
                instance.Play(effect);

                Assert.False(game.RunUntil(() => finished, TimeSpan.FromSeconds(0.5)));
                Assert.True(instance.IsPlaying());
                instance.Looping = false;
                Assert.True(game.RunUntil(() => finished, Timeout));
                Assert.False(instance.IsPlaying());
                manager.Dispose();
                effect.Dispose();
            }
            finally
            {
                helper.Cleanup();
            }
        }

        [Fact]
        public void ReleaseAllStopsAndDisposesAPlayingSong()
        {
            var game = new GameThread();
            var helper = new OpenSLHelper(1);
            try
            {
                var manager = new OpenSLAudioManager(game.Platform, helper);
                var song = manager.CreateSongInstance(new MemoryStream(Sounds.OggTone(Rate / 2, 2, Rate)), 2, 4096);
                song.Looping = true;
                song.Play();
                game.RunUntil(() => false, TimeSpan.FromSeconds(0.2));

                manager.ReleaseAll();
                Assert.False(song.IsPlaying());
                Assert.True(song.IsDisposed);
            }
            finally
            {
                helper.Cleanup();
            }
        }
    }
}
