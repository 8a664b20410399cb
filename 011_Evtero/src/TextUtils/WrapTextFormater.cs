using System.Collections.Generic;
using System.Text;
using Evtero.Graphics;

namespace Evtero.TextUtils
{
	/// <summary>
	/// Word wrapping: words go on a line while it fits the bounds' width, then a new line starts;
	/// "\n" always starts one. Spaces at the start or end of a wrapped line are dropped, and a
	/// word wider than the bounds gets a line of its own. With vertical clipping, lines that
	/// would go below the bounds are left out.
	/// </summary>
	public class WrapTextFormater : ITextFormater
	{
		public List<TextGlyphs> FormatLines(IList<string> tokens, GlyphMapRenderContext context, Size bounds, bool verticalBoundsClip)
		{
			var lines = new List<string>();
			var line = new StringBuilder();
			string pendingSpace = null;
			foreach (string token in tokens)
			{
				if (token == "\n")
				{
					lines.Add(line.ToString());
					line.Clear();
					pendingSpace = null;
				}
				else if (char.IsWhiteSpace(token[0]))
				{
					// Kept until a word follows on the same line.
					if (line.Length > 0)
						pendingSpace = token;
				}
				else
				{
					string candidate = line.ToString() + pendingSpace + token;
					if (line.Length > 0 && context.GetTextGlyphs(candidate).Size.Width > bounds.Width)
					{
						lines.Add(line.ToString());
						line.Clear();
						line.Append(token);
					}
					else
					{
						line.Append(pendingSpace).Append(token);
					}
					pendingSpace = null;
				}
			}
			lines.Add(line.ToString());

			var result = new List<TextGlyphs>();
			int lineHeight = context.GlyphMap != null ? context.GlyphMap.LineHeight : 0;
			foreach (string text in lines)
			{
				int count = result.Count + 1;
				if (verticalBoundsClip && result.Count > 0 &&
					lineHeight * count + context.LineSpacing * (count - 1) > bounds.Height)
					break;
				result.Add(context.GetTextGlyphs(text));
			}
			return result;
		}
	}
}
