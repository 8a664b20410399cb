using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.FreeType
{
	/// <summary>
	/// FreeType 2 (Debian's libfreetype6), and the FT_EX_* helpers that render whole sets of
	/// glyphs, written here over the library's own calls. The FT_* calls return FreeType error
	/// codes, 0 for success.
	/// </summary>
	internal static class FT
	{
		const string lib = "libfreetype.so.6";

		const CallingConvention CallConvention = CallingConvention.Cdecl;

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern int FT_Init_FreeType (out IntPtr library);

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern int FT_Done_FreeType (IntPtr library);

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern int FT_New_Memory_Face (IntPtr library, IntPtr fileBase, IntPtr fileSize, IntPtr faceIndex, out IntPtr face);

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern int FT_Done_Face (IntPtr face);

		/// <summary>
		/// Sizes in 26.6 points, resolutions in dots per inch; 0 takes the other value.
		/// </summary>
		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern int FT_Set_Char_Size (IntPtr face, IntPtr charWidth, IntPtr charHeight, uint horzResolution, uint vertResolution);

		/// <summary>
		/// 0 when the face has no glyph for the character.
		/// </summary>
		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern uint FT_Get_Char_Index (IntPtr face, UIntPtr charcode);

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern int FT_Load_Glyph (IntPtr face, uint glyphIndex, Load_Mode loadFlags);

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern int FT_Get_Kerning (IntPtr face, uint leftGlyph, uint rightGlyph, Kerning_Mode kernMode, out Vector kerning);

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern int FT_Get_Glyph (IntPtr slot, out IntPtr glyph);

		/// <summary>
		/// Replaces the glyph with a bitmap glyph (BitmapGlyphRec), freeing the old one when
		/// destroy is set.
		/// </summary>
		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern int FT_Glyph_To_Bitmap (ref IntPtr glyph, Render_Mode renderMode, IntPtr origin, [MarshalAs (UnmanagedType.U1)] bool destroy);

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern int FT_Glyph_Stroke (ref IntPtr glyph, IntPtr stroker, [MarshalAs (UnmanagedType.U1)] bool destroy);

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern int FT_Glyph_StrokeBorder (ref IntPtr glyph, IntPtr stroker, [MarshalAs (UnmanagedType.U1)] bool inside, [MarshalAs (UnmanagedType.U1)] bool destroy);

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern void FT_Done_Glyph (IntPtr glyph);

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern int FT_Stroker_New (IntPtr library, out IntPtr stroker);

		/// <summary>
		/// Radius and miter limit in 26.6 (16.16 for the limit).
		/// </summary>
		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern void FT_Stroker_Set (IntPtr stroker, IntPtr radius, Stroker_Line_Cap lineCap, Stroker_Line_Join lineJoin, IntPtr miterLimit);

		[DllImport (lib, CallingConvention = CallConvention)]
		internal static extern void FT_Stroker_Done (IntPtr stroker);

		/// <summary>
		/// True when the face has a glyph for each of the first count characters.
		/// </summary>
		internal static bool FT_EX_ContainsGlyphs (IntPtr face, uint[] charSet, int count)
		{
			for (int i = 0; i < count; i++) {
				if (FT_Get_Char_Index (face, charSet [i]) == 0)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Renders the first count characters into one new bitmap no larger than maxWidth x
		/// maxHeight, left to right in rows as tall as their tallest glyph, one pixel apart, and
		/// fills one description for each character (descriptions points at count of them).
		/// Placement follows FreeTypeFont.RenderGlyph: GlyphOffset from the top left of the line,
		/// GlyphDimension the advance. Returns how many characters fit; those that do not get
		/// only their CharIndex.
		/// </summary>
		internal static int FT_EX_Get_GlyphBatch (IntPtr face, uint[] charSet, ref FT_EX_GlyphBatch glyphBatch,
			IntPtr descriptions, int count, int maxWidth, int maxHeight)
		{
			return RenderBatch (IntPtr.Zero, face, charSet, ref glyphBatch, descriptions, count, maxWidth, maxHeight, 0, 0f);
		}

		/// <summary>
		/// The same, with each glyph stroked: outlineType 1 strokes the outline, 2 keeps the
		/// border outside the shape, 3 the border inside; thickness in pixels.
		/// </summary>
		internal static int FT_EX_Get_GlyphBatch_With_Outline (IntPtr library, IntPtr face, uint[] charSet,
			ref FT_EX_GlyphBatch glyphBatch, IntPtr descriptions, int count, int maxWidth, int maxHeight,
			int outlineType, float thickness)
		{
			return RenderBatch (library, face, charSet, ref glyphBatch, descriptions, count, maxWidth, maxHeight, outlineType, thickness);
		}

		internal static void FT_EX_Done_GlyphBatch (ref FT_EX_GlyphBatch glyphBatch)
		{
			if (glyphBatch.buffer != IntPtr.Zero)
				Marshal.FreeHGlobal (glyphBatch.buffer);
			glyphBatch = new FT_EX_GlyphBatch ();
		}

		private static unsafe int RenderBatch (IntPtr library, IntPtr face, uint[] charSet, ref FT_EX_GlyphBatch glyphBatch,
			IntPtr descriptions, int count, int maxWidth, int maxHeight, int outlineType, float thickness)
		{
			var faceRec = (FaceRec)Marshal.PtrToStructure (face, typeof(FaceRec));
			var sizeRec = (SizeRec)Marshal.PtrToStructure (faceRec.size, typeof(SizeRec));
			int lineHeight = (int)sizeRec.metrics.height >> 6;
			var glyphs = (FT_EX_GlyphDescription*)descriptions;
			var bitmaps = new byte[count][];

			IntPtr stroker = IntPtr.Zero;
			if (outlineType != 0) {
				FT_Stroker_New (library, out stroker);
				FT_Stroker_Set (stroker, (IntPtr)(int)(thickness * 64f), Stroker_Line_Cap.Round, Stroker_Line_Join.Round, IntPtr.Zero);
			}

			// Lay the glyphs out in shelves, keeping each glyph's pixels until the bitmap exists.
			int x = 0, y = 0, shelf = 0, width = 0, placed = 0;
			for (; placed < count; placed++) {
				FT_EX_GlyphDescription description;
				bitmaps [placed] = Render (face, stroker, outlineType, charSet [placed], lineHeight, out description);
				int w = description.GlyphSizeWidth, h = description.GlyphSizeHeight;
				if (x + w > maxWidth) {
					x = 0;
					y += shelf + 1;
					shelf = 0;
				}
				if (w > maxWidth || y + h > maxHeight)
					break;
				description.OffsetInBitmapX = x;
				description.OffsetInBitmapY = y;
				glyphs [placed] = description;
				x += w + 1;
				shelf = Math.Max (shelf, h);
				width = Math.Max (width, x - 1);
			}
			for (int i = placed; i < count; i++)
				glyphs [i] = new FT_EX_GlyphDescription { CharIndex = (int)charSet [i] };

			if (stroker != IntPtr.Zero)
				FT_Stroker_Done (stroker);

			glyphBatch.width = Math.Max (width, 0);
			glyphBatch.rows = y + shelf;
			glyphBatch.pitch = (glyphBatch.width + 3) & ~3;
			int size = glyphBatch.pitch * glyphBatch.rows;
			glyphBatch.buffer = Marshal.AllocHGlobal (Math.Max (size, 1));
			new Span<byte> ((void*)glyphBatch.buffer, size).Clear ();
			var buffer = (byte*)glyphBatch.buffer;
			for (int i = 0; i < placed; i++) {
				FT_EX_GlyphDescription d = glyphs [i];
				for (int row = 0; row < d.GlyphSizeHeight; row++)
					Marshal.Copy (bitmaps [i], row * d.GlyphSizeWidth,
						(IntPtr)(buffer + (d.OffsetInBitmapY + row) * glyphBatch.pitch + d.OffsetInBitmapX), d.GlyphSizeWidth);
			}
			return placed;
		}

		/// <summary>
		/// The glyph's coverage, rows packed at its width, and its description but for where it
		/// goes in the batch.
		/// </summary>
		private static byte[] Render (IntPtr face, IntPtr stroker, int outlineType, uint character, int lineHeight,
			out FT_EX_GlyphDescription description)
		{
			var faceRec = (FaceRec)Marshal.PtrToStructure (face, typeof(FaceRec));
			uint index = FT_Get_Char_Index (face, character);
			FT_Load_Glyph (face, index, Load_Mode.FT_LOAD_RENDER);
			var slot = (GlyphSlotRec)Marshal.PtrToStructure (faceRec.glyph, typeof(GlyphSlotRec));
			BitmapRec bitmap = slot.bitmap;
			int left = slot.bitmap_left, top = slot.bitmap_top;

			IntPtr glyph = IntPtr.Zero;
			if (outlineType != 0) {
				FT_Load_Glyph (face, index, Load_Mode.FT_LOAD_FORCE_AUTOHINT);
				FT_Get_Glyph (faceRec.glyph, out glyph);
				if (outlineType == 1)
					FT_Glyph_Stroke (ref glyph, stroker, true);
				else
					FT_Glyph_StrokeBorder (ref glyph, stroker, outlineType == 3, true);
				FT_Glyph_To_Bitmap (ref glyph, Render_Mode.RENDER_MODE_NORMAL, IntPtr.Zero, true);
				var bitmapGlyph = (BitmapGlyphRec)Marshal.PtrToStructure (glyph, typeof(BitmapGlyphRec));
				bitmap = bitmapGlyph.bitmap;
				left = bitmapGlyph.left;
				top = bitmapGlyph.top;
			}

			var pixels = new byte[bitmap.width * bitmap.rows];
			for (int row = 0; row < bitmap.rows; row++)
				Marshal.Copy (bitmap.buffer + row * bitmap.pitch, pixels, row * bitmap.width, bitmap.width);
			if (glyph != IntPtr.Zero)
				FT_Done_Glyph (glyph);

			description = new FT_EX_GlyphDescription {
				CharIndex = (int)character,
				GlyphOffsetX = left,
				GlyphOffsetY = lineHeight - top,
				GlyphSizeWidth = bitmap.width,
				GlyphSizeHeight = bitmap.rows,
				GlyphDimensionWidth = slot.advance.x >> 6,
				GlyphDimensionHeight = slot.advance.y >> 6
			};
			return pixels;
		}
	}
}
