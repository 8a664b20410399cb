using System.IO;
using Evtero.FreeType;
using Evtero.Graphics;

namespace Evtero.Content
{
    /// <summary>
    /// Reads a TrueType or OpenType font file whole, for FreeType to open.
    /// </summary>
    public class FreeTypeProvider : ITTFProvider
    {
        private readonly byte[] _data;

        public FreeTypeProvider(Stream stream)
        {
            using (var bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                _data = bytes.ToArray();
            }
        }

        /// <summary>
        /// Whether the stream starts with an sfnt version: TrueType (0x00010000 or "true"),
        /// OpenType with CFF outlines ("OTTO") or a font collection ("ttcf").
        /// </summary>
        public static bool IsCompatible(Stream stream)
        {
            var tag = new byte[4];
            if (stream.Read(tag, 0, 4) != 4)
                return false;
            if (tag[0] == 0 && tag[1] == 1 && tag[2] == 0 && tag[3] == 0)
                return true;
            string text = System.Text.Encoding.ASCII.GetString(tag);
            return text == "true" || text == "OTTO" || text == "ttcf";
        }

        /// <summary>
        /// A new resource each call; its caller disposes it.
        /// </summary>
        public TTFResource GetTTFResource()
        {
            return new FreeTypeResource(_data);
        }
    }
}
