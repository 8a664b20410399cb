/*
 * TrueType font with settable size and boldness, read-only line metrics, and kerning for each
 * character pair. It renders glyphs singly or in batches, and FreeGlyphBatch releases the batches.
 */
using System;
using System.Collections.Generic;


namespace Evtero.Graphics
{
    public interface ITTFFont : IDisposable
    {
        Int32 Size { get; set; }
        Int32 LineHeight { get; }
        Int32 BaseOffset { get; }
        
        bool Bold { get; set; }

        Int32 GetKerningValue(Int32 first, Int32 second);
        RenderedGlyph RenderGlyph(Char character);
        IRenderedGlyphBatch RenderGlyphBatch(HashSet<UInt32> charSet, Size maxFreeSize);
        void FreeGlyphBatch(IRenderedGlyphBatch glyphBatch);
        
        bool ContainsGlyphs(SetArray<UInt32> charSet);
    }
}
