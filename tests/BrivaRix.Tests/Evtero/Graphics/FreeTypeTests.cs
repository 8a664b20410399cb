using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Evtero.FreeType;
using Evtero.Graphics;
using Xunit;

namespace BrivaRix.Tests.Evtero.Graphics
{
    public class FreeTypeTests
    {
        // Debian's fonts-dejavu-core, which .ci/run installs.
        const string FontPath = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

        [Fact]
        public void GlyphOfATrueTypeFontRendersToCoverage()
        {
            using (var resource = new FreeTypeResource(File.ReadAllBytes(FontPath)))
            using (ITTFFont font = resource.GetInstance())
            {
                font.Size = 32;
                RenderedGlyph glyph = font.RenderGlyph('A');

                Assert.InRange(glyph.GlyphSize.Width, 10, 32);
                Assert.InRange(glyph.GlyphSize.Height, 10, 32);
                Assert.InRange(glyph.GlyphDimension.Width, glyph.GlyphSize.Width - 2, 32);
                Assert.InRange(glyph.GlyphOffset.Y, 0, font.LineHeight - glyph.GlyphSize.Height);
                byte[] coverage = Copy(glyph.BitmapBuffer, glyph.BitmapSize.Width * glyph.BitmapSize.Height);
                Assert.Contains(coverage, b => b == 255);
            }
        }

        [Fact]
        public void BoldGlyphIsStrokedWider()
        {
            using (var resource = new FreeTypeResource(File.ReadAllBytes(FontPath)))
            using (ITTFFont font = resource.GetInstance())
            {
                font.Size = 32;
                int regular = font.RenderGlyph('l').GlyphSize.Width;
                font.Bold = true;
                int bold = font.RenderGlyph('l').GlyphSize.Width;

                Assert.True(bold >= regular + 2, $"regular {regular}, bold {bold}");
            }
        }

        [Fact]
        public void GlyphBatchPlacesEachGlyphApartInOneBitmap()
        {
            using (var resource = new FreeTypeResource(File.ReadAllBytes(FontPath)))
            using (ITTFFont font = resource.GetInstance())
            {
                font.Size = 20;
                IRenderedGlyphBatch batch = font.RenderGlyphBatch(new HashSet<uint> { 'A', 'B', 'C' }, new global::Evtero.Size(26, 64));
                try
                {
                    var glyphs = Enumerable.Range(0, batch.GlyphCount).Select(batch.GetGlyphDescription).ToList();
                    Assert.Equal(new[] { 'A', 'B', 'C' }, glyphs.Select(g => (char)g.CharIndex).OrderBy(c => c));
                    // 26 pixels take two glyphs a row at most, so a second row starts.
                    Assert.Contains(glyphs, g => g.OffsetInBitmapY > 0);
                    foreach (var g in glyphs)
                    {
                        Assert.True(g.OffsetInBitmapX + g.GlyphSizeWidth <= batch.Width);
                        Assert.True(g.OffsetInBitmapY + g.GlyphSizeHeight <= batch.Rows);
                        Assert.DoesNotContain(glyphs, o => !ReferenceEquals(o, g) && o.CharIndex != g.CharIndex &&
                            o.OffsetInBitmapX < g.OffsetInBitmapX + g.GlyphSizeWidth && g.OffsetInBitmapX < o.OffsetInBitmapX + o.GlyphSizeWidth &&
                            o.OffsetInBitmapY < g.OffsetInBitmapY + g.GlyphSizeHeight && g.OffsetInBitmapY < o.OffsetInBitmapY + o.GlyphSizeHeight);
                    }
                    Assert.Contains(Copy(batch.Buffer, batch.Pitch * batch.Rows), b => b == 255);
                }
                finally
                {
                    font.FreeGlyphBatch(batch);
                }
            }
        }

        static byte[] Copy(IntPtr buffer, int length)
        {
            var bytes = new byte[length];
            Marshal.Copy(buffer, bytes, 0, length);
            return bytes;
        }
    }
}
