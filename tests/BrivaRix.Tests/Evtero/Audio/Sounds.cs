using System;
using System.Diagnostics;
using System.IO;

namespace BrivaRix.Tests.Evtero.Audio
{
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
