using System.IO;
using Evtero.Audio.Ogg;

namespace Evtero.Content
{
    /// <summary>
    /// Decodes a whole Ogg Vorbis file into 16-bit PCM samples.
    /// </summary>
    public class OggDataProvider : ISoundEffectProvider
    {
        private readonly byte[] _data;
        private readonly int _channels;
        private readonly int _bitsPerSample;
        private readonly int _rate;
        private readonly float _duration;

        public OggDataProvider(Stream stream)
        {
            using (var decoder = new OggVorbisDecoder(stream))
            {
                _channels = decoder.Channels;
                _bitsPerSample = decoder.BitsPerSample;
                _rate = decoder.Rate;
                _duration = (float)decoder.Duration;
                using (var pcm = new MemoryStream())
                {
                    var buffer = new byte[16384];
                    int read;
                    while ((read = decoder.Read(buffer, 0, buffer.Length)) > 0)
                        pcm.Write(buffer, 0, read);
                    _data = pcm.ToArray();
                }
            }
        }

        public static bool isCompatible(Stream stream)
        {
            var header = new byte[4];
            return stream.Read(header, 0, 4) == 4 && header[0] == 'O' && header[1] == 'g' && header[2] == 'g' && header[3] == 'S';
        }

        public byte[] GetData()
        {
            return _data;
        }

        public int GetChannelsNum()
        {
            return _channels;
        }

        public int GetBitsPerSample()
        {
            return _bitsPerSample;
        }

        public int GetSampleRate()
        {
            return _rate;
        }

        public float GetDuration()
        {
            return _duration;
        }
    }
}
