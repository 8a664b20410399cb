/*
 * Loads a TrueType face from a pinned memory buffer through FreeType and turns characters into
 * 8-bit glyph bitmaps plus pixel metrics. Setting Size re-scales the face and refreshes the cached
 * size record, from which LineHeight, BaseOffset and each glyph's vertical offset are read. Single
 * glyphs are rendered either plainly or, when Bold is on, stroked with an outside border. Either
 * way, their pixels are copied into one reusable pinned array shared by all calls. Whole character
 * sets go to a native batch renderer instead, and each batch must be released through
 * FreeGlyphBatch.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Evtero.Graphics;
using Evtero.Internal.NativeBindings.FreeType;

namespace Evtero.FreeType
{
	public sealed class FreeTypeFont : ITTFFont, IDisposable
	{
		/// <summary>
		/// Managed copy of the native face record taken once at construction; only its pointer
		/// members (size, glyph) are followed later.
		/// </summary>
		private FaceRec face;
		private SizeRec ftSize;
		private IntPtr pFace;
		private int size = 16;
		private bool isBold = false;
		private bool disposed = false;
		/// <summary>
		/// Scratch pixel buffer shared by every single-glyph render. A returned BitmapBuffer
		/// pointing here is overwritten by the next render and becomes invalid if the array is
		/// reallocated.
		/// </summary>
		private byte[] data;
		private GCHandle dataHandle;
		private IntPtr freeTypeLib = IntPtr.Zero;

		public FreeTypeFont (IntPtr freeTypeLib, IntPtr fontData, int fontDataLen)
		{
			this.freeTypeLib = freeTypeLib;
			// The font bytes are not copied by FreeType, so the caller's buffer must stay pinned
			// until FT_Done_Face runs.
			FT.FT_New_Memory_Face (freeTypeLib, fontData, fontDataLen, 0, out pFace);
			face = (FaceRec)Marshal.PtrToStructure (pFace, typeof(FaceRec));
			// Goes through the property so the char size is set and ftSize is filled before
			// LineHeight or any render reads it.
			Size = 16;
		}

		public int Size {
			get {
				return size;
			}

			set {
				size = value;
				// Char size is in 26.6 fixed point at 72 dpi, so points equal pixels: 16 << 6 =
				// 1024. A zero width means width equals height.
				FT.FT_Set_Char_Size (pFace, 0, size << 6, 0, 72);
				// Re-read after every resize because the struct is a copy, not a live view of
				// native memory.
				ftSize = (SizeRec)Marshal.PtrToStructure (face.size, typeof(SizeRec));
			}
		}

		public int LineHeight {
			// Metrics are 26.6 fixed point; the shift drops the fraction, e.g. 1216 >> 6 = 19
			// pixels.
			get { return (int)ftSize.metrics.height >> 6; }
		}

		public int BaseOffset {
			get { return (int)ftSize.metrics.ascender >> 6; }
		}

		public int GetKerningValue (int first, int second)
		{
			var h0 = FT.FT_Get_Char_Index (pFace, (uint)first);
			var h1 = FT.FT_Get_Char_Index (pFace, (uint)second);
			Vector kerning;
			FT.FT_Get_Kerning (pFace, h0, h1, Kerning_Mode.KERNING_DEFAULT, out kerning);
			// The horizontal kerning is also 26.6, so -128 becomes -2 pixels.
			return kerning.x >> 6;
		}

		public bool ContainsGlyphs (SetArray<uint> charSet)
		{
			return FT.FT_EX_ContainsGlyphs (pFace, charSet.Array, charSet.Array.Length);
		}

		public bool Bold {
			get { return isBold; }
			set {
				isBold = value;
				// Bold is produced by stroking an outside border 1.5 pixels wide rather than by a
				// bold face.
				if (isBold) {
					Outline = OutlineType.Outside;
					OutlineThickness = 1.5f;
				} else {
					Outline = OutlineType.None;
					OutlineThickness = 0.0f;
				}
			}
		}

		private OutlineType Outline {
			get;
			set;
		}

		private float OutlineThickness {
			get;
			set;
		}

		public RenderedGlyph RenderGlyph (char character)
		{
			if (Outline == OutlineType.None) {
				return RenderGlyphWithoutOutline (character);
			} else {
				return RenderGlyphWithOutline (character);
			}
		}

		// FreeGlyphBatch must be called whenever RenderGlyphBatch is called. GlyphBatch consumes a lot of memory.
		public void FreeGlyphBatch (IRenderedGlyphBatch glyphBatch)
		{
			var freeTypeGlyphBatch = (RenderedGlyphBatch)glyphBatch;
			FT.FT_EX_Done_GlyphBatch (ref freeTypeGlyphBatch._glyphBatch);
		}
		
		/// <summary>
		/// The HashSet is copied to an array in its enumeration order, which is the order the
		/// returned descriptions follow. The description array is pinned only for the native call
		/// so that it can be filled in place. The batch pixel buffer stays native-owned until
		/// FreeGlyphBatch is called.
		/// </summary>
		public IRenderedGlyphBatch RenderGlyphBatch (HashSet<uint> charSet, Size maxFreeSize)
		{
			var tempCharSet = new uint[charSet.Count];
			charSet.CopyTo (tempCharSet);
			var glyphDescription = new FT_EX_GlyphDescription[tempCharSet.Length];
			var glyphs = GCHandle.Alloc (glyphDescription, GCHandleType.Pinned);
			FT_EX_GlyphBatch glyphBatch = new FT_EX_GlyphBatch ();
			if (Outline == OutlineType.None) {
				FT.FT_EX_Get_GlyphBatch (
					pFace,
					tempCharSet,
					ref glyphBatch,
					glyphs.AddrOfPinnedObject (),
					tempCharSet.Length,
					maxFreeSize.Width,
					maxFreeSize.Height);
			} else {
				FT.FT_EX_Get_GlyphBatch_With_Outline (freeTypeLib, 
					pFace,
					tempCharSet,
					ref glyphBatch,
					glyphs.AddrOfPinnedObject (),
					tempCharSet.Length,
					maxFreeSize.Width,
					maxFreeSize.Height,
					(int)Outline,
					OutlineThickness);
			}
			glyphs.Free ();
			var renderedBatch = new RenderedGlyphBatch (glyphBatch, glyphDescription);
			return renderedBatch;
		}

		private void CopyToInternalData (BitmapRec bitmap)
		{
			// Grows the scratch array only when too small. The old pin is freed first so that no
			// stale handle keeps the dropped array pinned.
			if (data == null || data.Length < bitmap.pitch * bitmap.rows) {
				if (dataHandle.IsAllocated) {
					dataHandle.Free ();
				}
				data = new byte[bitmap.pitch * bitmap.rows];
				dataHandle = GCHandle.Alloc (data, GCHandleType.Pinned);
			}
			if (bitmap.pitch != 0 && bitmap.rows != 0) {
				for (int i = 0; i < bitmap.rows; ++i) {
					var ptr = IntPtr.Add (bitmap.buffer, i * bitmap.width);
					Marshal.Copy (ptr, data, i * bitmap.pitch, bitmap.width);
				}
			}
		}

		private RenderedGlyph RenderGlyphWithoutOutline (char character)
		{
			var ftIndex = FT.FT_Get_Char_Index (pFace, character);
			FT.FT_Load_Glyph (pFace, ftIndex, Load_Mode.FT_LOAD_RENDER);
			var glyphSlot = (GlyphSlotRec)Marshal.PtrToStructure (face.glyph, typeof(GlyphSlotRec));
			RenderedGlyph glyph = new RenderedGlyph ();
			if ((glyphSlot.bitmap.width & 3) != 0) {
				// Rounds the row stride up to a multiple of 4, e.g. width 10 gives (13 & ~3) = 12.
				// The padded copy is then exposed instead of FreeType's buffer.
				glyphSlot.bitmap.pitch = (glyphSlot.bitmap.width + 3) & ~3;
				CopyToInternalData (glyphSlot.bitmap);
				glyph.BitmapBuffer = dataHandle.AddrOfPinnedObject ();
			} else {
				// Already 4-aligned, so FreeType's glyph-slot buffer is used directly; it is
				// replaced by the next glyph load on this face.
				glyph.BitmapBuffer = glyphSlot.bitmap.buffer;
			}
			glyph.BitmapSize = new Size (glyphSlot.bitmap.pitch, glyphSlot.bitmap.rows);
			glyph.GlyphSize = new Size (glyphSlot.bitmap.width, glyphSlot.bitmap.rows);
			// The vertical offset is measured down from the line top: LineHeight minus the
			// bitmap's distance above the baseline.
			glyph.GlyphOffset = new Point (glyphSlot.bitmap_left, LineHeight - glyphSlot.bitmap_top);
			glyph.GlyphDimension = new Size (glyphSlot.advance.x >> 6 , glyphSlot.advance.y >> 6);

			return glyph;
		}
		
		private RenderedGlyph RenderGlyphWithOutline (char character)
		{
			var ftIndex = FT.FT_Get_Char_Index (pFace, character);
			// Loaded without rendering so the slot still holds a vector outline that the stroker
			// can work on.
			FT.FT_Load_Glyph (pFace, ftIndex, Load_Mode.FT_LOAD_FORCE_AUTOHINT);

			IntPtr stroker;
			FT.FT_Stroker_New (freeTypeLib, out stroker);
			// Thickness is converted to 26.6 units: 1.5 * 64 = 96.
			FT.FT_Stroker_Set (stroker, ((int)(OutlineThickness * 64f)), Stroker_Line_Cap.Round, Stroker_Line_Join.Round, 0);

			// Extract the glyph to get an outline
			IntPtr glyphIntPtr;
			FT.FT_Get_Glyph (face.glyph, out glyphIntPtr);

			if (Outline == OutlineType.Normal) {
				FT.FT_Glyph_Stroke (ref glyphIntPtr, stroker, true);
			} else if (Outline == OutlineType.Outside) {
				FT.FT_Glyph_StrokeBorder (ref glyphIntPtr, stroker, false, true);
			} else if (Outline == OutlineType.Inside) {
				FT.FT_Glyph_StrokeBorder (ref glyphIntPtr, stroker, true, true);
			}

			// Rasterizes the stroked glyph, replacing and destroying the outline glyph behind
			// glyphIntPtr.
			FT.FT_Glyph_To_Bitmap (ref glyphIntPtr, Render_Mode.RENDER_MODE_NORMAL, 0, true);
			var bitmapGlyph = (BitmapGlyphRec)Marshal.PtrToStructure (glyphIntPtr, typeof(BitmapGlyphRec));

			// Copy bitmap to data array
			if ((bitmapGlyph.bitmap.width & 3) != 0) {
				bitmapGlyph.bitmap.pitch = (bitmapGlyph.bitmap.width + 3) & ~3;
			}
			// Always copied here, because the bitmap glyph it comes from is freed by FT_Done_Glyph
			// before returning.
			CopyToInternalData (bitmapGlyph.bitmap);

			// Render glyph without outline to extract metrics
			FT.FT_Load_Glyph (pFace, ftIndex, Load_Mode.FT_LOAD_RENDER);
			// The offset and advance come from the plain glyph, while the bitmap sizes come from
			// the stroked one, so a stroke does not shift pen advance.
			var glyphSlot = (GlyphSlotRec)Marshal.PtrToStructure (face.glyph, typeof(GlyphSlotRec));
			RenderedGlyph renderedGlyph = new RenderedGlyph();
			renderedGlyph.BitmapSize = new Size (bitmapGlyph.bitmap.pitch, bitmapGlyph.bitmap.rows);
			renderedGlyph.GlyphSize = new Size (bitmapGlyph.bitmap.width, bitmapGlyph.bitmap.rows);
			renderedGlyph.GlyphOffset = new Point (glyphSlot.bitmap_left, LineHeight - glyphSlot.bitmap_top);
			renderedGlyph.GlyphDimension = new Size (glyphSlot.advance.x >> 6, glyphSlot.advance.y >> 6);
			renderedGlyph.BitmapBuffer = dataHandle.AddrOfPinnedObject ();

			FT.FT_Done_Glyph (glyphIntPtr);
			FT.FT_Stroker_Done (stroker);
			return renderedGlyph;
		}

		public void Dispose ()
		{
			Disposed (true);
			GC.SuppressFinalize (this);
		}

		~FreeTypeFont ()
		{
			Disposed (false);
		}

		/// <summary>
		/// The face and pin are released only on explicit Dispose; the finalizer path just marks
		/// the object disposed.
		/// </summary>
		private void Disposed (bool disposing)
		{
			if (!disposed) {
				if (disposing) {
					if (dataHandle.IsAllocated) {
						dataHandle.Free ();
					}
					FT.FT_Done_Face (pFace);
				}
				disposed = true;
			}
		}
	}
}
