using System.Collections.Generic;
using Evtero.Graphics;

namespace Evtero.TextUtils
{
	/// <summary>
	/// Formats text.
	/// </summary>
	public interface ITextFormater
	{
		/// <summary>
		/// Formats given glyphs indexes into the list of objects that include the formatted lines.
		/// </summary>
		/// <param name="tokens">Text tokens to format.</param>
		/// <param name="context">The measure context to measure the text width with.</param>
		/// <param name="bounds">Area that the formatted text is expected to fit in.</param>
		/// <param name="verticalBoundsClip">Specify whether the formatted text vertical
		/// boundaries are expected to fit within the given bounds, if true, some lines of
		/// the text will be clipped.</param>
		List<TextGlyphs> FormatLines(IList<string> tokens, GlyphMapRenderContext context, Size bounds, bool verticalBoundsClip);
	}
}
