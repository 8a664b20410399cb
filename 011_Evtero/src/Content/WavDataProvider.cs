using System.IO;
using System.Text;

namespace Evtero.Content
{
    /// <summary>
    /// Reads a RIFF WAVE file of PCM samples: the "fmt " chunk gives the format and the "data"
    /// chunk the samples; other chunks are skipped.
    /// </summary>
    public class WavDataProvider : ISoundEffectProvider
    {
        private const ushort PcmFormat = 1;

        private readonly WavHeader _header;
        private readonly byte[] _data;

        public WavDataProvider(Stream stream)
        {
            using (var reader = new BinaryReader(stream, Encoding.ASCII, true))
            {
                _header.file_description = reader.ReadBytes(4);
                _header.file_size = reader.ReadUInt32();
                _header.wav_description = reader.ReadBytes(4);
                while (_data == null)
                {
                    byte[] id = reader.ReadBytes(4);
                    if (id.Length < 4)
                        throw new InvalidDataException("a WAV file without a data chunk");
                    uint size = reader.ReadUInt32();
                    string name = Encoding.ASCII.GetString(id);
                    if (name == "fmt ")
                    {
                        _header.format_description = id;
                        _header.section_size = size;
                        _header.wave_type = reader.ReadUInt16();
                        _header.channels = reader.ReadUInt16();
                        _header.sample_per_sec = reader.ReadUInt32();
                        _header.bytes_per_sec = reader.ReadUInt32();
                        _header.block_alignment = reader.ReadUInt16();
                        _header.bits_per_sample = reader.ReadUInt16();
                        reader.ReadBytes((int)size - 16);
                    }
                    else if (name == "data")
                    {
                        if (_header.format_description == null)
                            throw new InvalidDataException("the WAV data chunk comes before its format");
                        _header.data_description = id;
                        _header.data_size = size;
                        _data = reader.ReadBytes((int)size);
                        if (_data.Length < size)
                            throw new InvalidDataException("the WAV data is cut short");
                    }
                    else
                    {
                        // Chunks are padded to an even length.
                        stream.Seek(size + (size & 1), SeekOrigin.Current);
                    }
                    if (name == "fmt " && (size & 1) != 0)
                        reader.ReadByte();
                }
            }
            if (_header.wave_type != PcmFormat)
                throw new InvalidDataException("only PCM WAV files are read, not format " + _header.wave_type);
        }

        public static bool isCompatible(Stream stream)
        {
            var header = new byte[12];
            if (stream.Read(header, 0, 12) != 12)
                return false;
            return Encoding.ASCII.GetString(header, 0, 4) == "RIFF" && Encoding.ASCII.GetString(header, 8, 4) == "WAVE";
        }

        public byte[] GetData()
        {
            return _data;
        }

        public int GetChannelsNum()
        {
            return _header.channels;
        }

        public int GetBitsPerSample()
        {
            return _header.bits_per_sample;
        }

        public int GetSampleRate()
        {
            return (int)_header.sample_per_sec;
        }

        public float GetDuration()
        {
            return (float)_header.data_size / _header.bytes_per_sec;
        }
    }
}
