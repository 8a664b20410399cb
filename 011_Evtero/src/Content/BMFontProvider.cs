using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Evtero.Graphics;

namespace Evtero.Content
{
    /// <summary>
    /// Reads a BMFont description in its XML form (a "font" root with info, common, pages, chars
    /// and kernings). Only the first page is used: the engine's fonts are one texture each.
    /// </summary>
    public class BMFontProvider : IGlyphMapProvider
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(FontFile));

        private readonly string _textureName;
        private readonly Dictionary<int, Glyph> _glyphs = new Dictionary<int, Glyph>();
        private readonly Dictionary<uint, int> _kernings = new Dictionary<uint, int>();
        private readonly int _base;
        private readonly int _lineHeight;

        public BMFontProvider(Stream stream)
        {
            var file = (FontFile)serializer.Deserialize(stream);
            if (file.Common == null || file.Pages == null || file.Pages.Count == 0)
                throw new InvalidDataException("a BMFont file needs its common block and a page");
            _textureName = file.Pages[0].File;
            _base = file.Common.Base;
            _lineHeight = file.Common.LineHeight;
            if (file.Chars != null)
            {
                foreach (var c in file.Chars)
                {
                    var frame = new SpriteFrame(new Rectangle(c.X, c.Y, c.Width, c.Height),
                        new Point(c.XOffset, c.YOffset), c.XAdvance, c.Height);
                    _glyphs[c.ID] = new Glyph(c.ID, frame);
                }
            }
            if (file.Kernings != null)
            {
                foreach (var k in file.Kernings)
                    _kernings[KerningKey(k.First, k.Second)] = k.Amount;
            }
        }

        /// <summary>
        /// The first character in the high 16 bits, the second in the low ones.
        /// </summary>
        internal static uint KerningKey(int first, int second)
        {
            return ((uint)first << 16) | (uint)(second & 0xFFFF);
        }

        /// <summary>
        /// Whether the stream holds XML whose root element is "font".
        /// </summary>
        public static bool IsCompatible(Stream stream)
        {
            try
            {
                using (var reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false, DtdProcessing = DtdProcessing.Ignore }))
                    return reader.MoveToContent() == XmlNodeType.Element && reader.Name == "font";
            }
            catch (XmlException)
            {
                return false;
            }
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
