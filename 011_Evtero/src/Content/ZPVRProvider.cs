using System.IO;
using System.IO.Compression;
using Evtero.Graphics;

namespace Evtero.Content
{
    /// <summary>
    /// A PVR file packed with zlib: the tag "ZPVR", the 32-bit little-endian length of the PVR
    /// file, then the PVR file as a zlib stream.
    /// </summary>
    public static class ZPVRProvider
    {
        public static bool isCompatible(Stream stream)
        {
            var tag = new byte[4];
            return stream.Read(tag, 0, 4) == 4 && tag[0] == 'Z' && tag[1] == 'P' && tag[2] == 'V' && tag[3] == 'R';
        }

        public static Image CreateImage(Stream stream, ImageOption option, PVRConversionFlags flags)
        {
            var reader = new BinaryReader(stream);
            reader.ReadBytes(4);
            int length = reader.ReadInt32();
            var pvr = new byte[length];
            using (var zlib = new ZLibStream(stream, CompressionMode.Decompress, true))
            {
                int read = 0, n;
                while (read < length && (n = zlib.Read(pvr, read, length - read)) > 0)
                    read += n;
                if (read < length)
                    throw new InvalidDataException("the packed PVR file is cut short");
            }
            return PVRImage.CreateImage(new MemoryStream(pvr), option, flags);
        }
    }
}
