using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Evtero;

namespace BrivaRix.Tests.Evtero.Audio
{
    /// <summary>
    /// The game thread as the audio sees it: what the sounds post to it runs when the test pumps.
    /// </summary>
    sealed class GameThread : SynchronizationContext, IThreadEnvironment
    {
        readonly BlockingCollection<(SendOrPostCallback callback, object state)> posted =
            new BlockingCollection<(SendOrPostCallback, object)>();

        public SynchronizationContext SynchronizationContext => this;

        public int ManagedThreadID { get; } = Environment.CurrentManagedThreadId;

        public override void Post(SendOrPostCallback d, object state) => posted.Add((d, state));

        /// <summary>Runs what was posted until done() holds; false on timeout.</summary>
        public bool RunUntil(Func<bool> done, TimeSpan timeout)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.Elapsed > timeout)
                    return false;
                if (posted.TryTake(out var work, 10))
                    work.callback(work.state);
            }
            return true;
        }

        public IPlatform Platform()
        {
            var platform = DispatchProxy.Create<IPlatform, PlatformProxy>();
            ((PlatformProxy)(object)platform).GameThread = this;
            return platform;
        }
    }

    /// <summary>An IPlatform that only has its game thread.</summary>
    public class PlatformProxy : DispatchProxy
    {
        internal IThreadEnvironment GameThread;

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            if (targetMethod.Name == "get_GameThreadEnvironment")
                return GameThread;
            throw new NotSupportedException(targetMethod.Name);
        }
    }

    static class Sounds
    {
        /// <summary>16-bit PCM of a tone, channels interleaved.</summary>
        public static byte[] Tone(int frames, int channels)
        {
            var pcm = new byte[frames * channels * 2];
            for (int i = 0; i < frames * channels; i++)
                BitConverter.TryWriteBytes(pcm.AsSpan(i * 2), (short)(8000 * Math.Sin(i * 0.05)));
            return pcm;
        }

        /// <summary>Encodes a tone with Debian's oggenc (vorbis-tools).</summary>
        public static byte[] OggTone(int frames, int channels, int rate)
        {
            string raw = Path.GetTempFileName(), ogg = raw + ".ogg";
            try
            {
                File.WriteAllBytes(raw, Tone(frames, channels));
                var oggenc = Process.Start(new ProcessStartInfo("oggenc",
                    $"-Q -r -R {rate} -C {channels} -B 16 -o \"{ogg}\" \"{raw}\"") { UseShellExecute = false });
                oggenc.WaitForExit();
                if (oggenc.ExitCode != 0)
                    throw new InvalidOperationException("oggenc failed");
                return File.ReadAllBytes(ogg);
            }
            finally
            {
                File.Delete(raw);
                File.Delete(ogg);
            }
        }
    }
}
