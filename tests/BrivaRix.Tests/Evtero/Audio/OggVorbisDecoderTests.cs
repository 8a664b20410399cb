using System.IO;
using Evtero.Audio.Ogg;
using Xunit;

namespace BrivaRix.Tests.Evtero.Audio
{
    public class OggVorbisDecoderTests
    {
        [Fact]
        public void DecodesEverySampleOfTheFile()
        {
            const int frames = 22050, channels = 2, rate = 22050;
            using var decoder = new OggVorbisDecoder(new MemoryStream(Sounds.OggTone(frames, channels, rate)));

            Assert.Equal(channels, decoder.Channels);
            Assert.Equal(rate, decoder.Rate);
            Assert.Equal(frames * channels * 2, decoder.PcmLength);
            Assert.Equal(1.0, decoder.Duration, 3);

            var buffer = new byte[5000];
            long total = 0;
            int count;
            while ((count = decoder.Read(buffer, 0, buffer.Length)) > 0)
                total += count;
            Assert.Equal(frames * channels * 2, total);
        }
    }
}
