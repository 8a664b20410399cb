/*
 * Mirrors the WAV header fields in file order: RIFF, fmt and data sections.
 */
using System.Runtime.InteropServices;

namespace Evtero.Content
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct WavHeader
    {
        // RIFF Header
        public byte[] file_description;
        public uint file_size;
        public byte[] wav_description;
        // Fmt Header
        public byte[] format_description;
        public uint section_size;
        public ushort wave_type;
        public ushort channels;
        public uint sample_per_sec;
        /// <summary>
        /// In the WAV format, block_alignment is channels times bits_per_sample over 8, and
        /// bytes_per_sec is sample_per_sec times block_alignment; 16-bit stereo at 44100 Hz gives 4
        /// and 176400.
        /// </summary>
        public uint bytes_per_sec;
        public ushort block_alignment;
        public ushort bits_per_sample;
        
        // Data Header
        public byte[] data_description;
        public uint data_size;
    }
}
