using System.Collections.Generic;
using System.IO;
using System.Text;
using Evtero.Graphics;

namespace Evtero.Content
{
    /// <summary>
    /// Reads a BMFont description in its binary form, version 3: "BMF", the version byte, then
    /// blocks of a type byte and a 32-bit size (1 info, 2 common, 3 page names, 4 chars, 5
    /// kerning pairs), all numbers little-endian. Only the first page is used.
    /// </summary>
    public class BMFontBinaryProvider : IGlyphMapProvider
    {
        private const byte Version = 3;

        private readonly string _textureName;
        private readonly Dictionary<int, Glyph> _glyphs = new Dictionary<int, Glyph>();
        private readonly Dictionary<uint, int> _kernings = new Dictionary<uint, int>();
        private readonly int _base;
        private readonly int _lineHeight;

        public BMFontBinaryProvider(Stream stream)
        {
            using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                reader.ReadBytes(4);
                while (stream.Position < stream.Length)
                {
                    byte type = reader.ReadByte();
                    int size = reader.ReadInt32();
                    long end = stream.Position + size;
                    switch (type)
                    {
                        case 2:
                            _lineHeight = reader.ReadUInt16();
                            _base = reader.ReadUInt16();
                            break;
                        case 3:
                            _textureName = ReadName(reader, end);
                            break;
                        case 4:
                            while (stream.Position + 20 <= end)
                            {
                                int id = (int)reader.ReadUInt32();
                                int x = reader.ReadUInt16(), y = reader.ReadUInt16();
                                int width = reader.ReadUInt16(), height = reader.ReadUInt16();
                                int xOffset = reader.ReadInt16(), yOffset = reader.ReadInt16();
                                int xAdvance = reader.ReadInt16();
                                reader.ReadBytes(2);
                                var frame = new SpriteFrame(new Rectangle(x, y, width, height),
                                    new Point(xOffset, yOffset), xAdvance, height);
                                _glyphs[id] = new Glyph(id, frame);
                            }
                            break;
                        case 5:
                            while (stream.Position + 10 <= end)
                            {
                                int first = (int)reader.ReadUInt32(), second = (int)reader.ReadUInt32();
                                _kernings[BMFontProvider.KerningKey(first, second)] = reader.ReadInt16();
                            }
                            break;
                    }
                    stream.Seek(end, SeekOrigin.Begin);
                }
            }
            if (_textureName == null)
                throw new InvalidDataException("a BMFont file needs a page");
        }

        private static string ReadName(BinaryReader reader, long end)
        {
            var bytes = new List<byte>();
            byte b;
            while (reader.BaseStream.Position < end && (b = reader.ReadByte()) != 0)
                bytes.Add(b);
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        public static bool IsCompatible(Stream stream)
        {
            var header = new byte[4];
            return stream.Read(header, 0, 4) == 4 && header[0] == 'B' && header[1] == 'M' && header[2] == 'F' && header[3] == Version;
        }

        public string TextureName
        {
            get { return _textureName; }
        }

        public Dictionary<int, Glyph> Glyphs
        {
            get { return _glyphs; }
        }

        public Dictionary<uint, int> Kernings
        {
            get { return _kernings; }
        }

        public int Base
        {
            get { return _base; }
        }

        public int LineHeight
        {
            get { return _lineHeight; }
        }
    }
}
