using System.Linq;
using Evtero.Graphics;
using Evtero.TextUtils;
using Xunit;

namespace BrivaRix.Tests.Evtero.Graphics
{
    public class WrapTextFormaterTests
    {
        /// <summary>
        /// Every character 10 pixels wide, lines 20 high.
        /// </summary>
        sealed class FixedGlyphMap : AbstractGlyphMap
        {
            public FixedGlyphMap() : base(null) { }
            public override Glyph[] WarmUp(string text) => text.Select(c => this[c]).ToArray();
            public override bool ContainsGlyphs(string text) => true;
            public override Texture2D Texture => null;
            public override int LineHeight => 20;
            public override int BaseOffset => 16;
            public override Glyph this[char index] => new Glyph(index, new SpriteFrame(default, default, 10, 20));
            public override int GetKerningValue(int first, int second) => 0;
        }

        static TextBlock Block(string text, int width, int height, bool verticalClip)
        {
            var context = new GlyphMapRenderContext { GlyphMap = new FixedGlyphMap() };
            return new TextBlock(new WrapTextFormater(), new StringTokenizer(), context, text)
            {
                Bounds = new global::Evtero.Size(width, height),
                VerticalClip = verticalClip
            };
        }

        [Fact]
        public void WordsWrapAtTheBoundsAndAtLineBreaks()
        {
            var lines = Block("aa bb  cc\ndd", 55, 100, false).GetTextLines();

            // "aa bb" is 50 wide; "  cc" would make it 90, so cc starts the next line.
            Assert.Equal(new[] { 5, 2, 2 }, lines.Select(l => l.TextGlyphs.GlyphArray.Length));
            Assert.Equal(50, lines[0].TextGlyphs.Size.Width);
        }

        [Fact]
        public void VerticalClipDropsLinesBelowTheBounds()
        {
            Assert.Equal(2, Block("aa bb cc dd", 25, 45, true).GetTextLines().Count);
            Assert.Equal(4, Block("aa bb cc dd", 25, 45, false).GetTextLines().Count);
        }
    }
}
