using System.Collections.Generic;
using System.Text;

namespace Evtero.TextUtils
{
	/// <summary>
	/// Splits text for wrapping into words, runs of spaces and tabs, and line breaks ("\n", one
	/// token each); joined back together the tokens give the text again.
	/// </summary>
	public class StringTokenizer
	{
		public string[] Tokenize(string text)
		{
			var tokens = new List<string>();
			if (string.IsNullOrEmpty(text))
				return tokens.ToArray();

			var token = new StringBuilder();
			int kind = -1;
			foreach (char c in text)
			{
				int cKind = c == '\n' ? 2 : char.IsWhiteSpace(c) ? 1 : 0;
				if (token.Length > 0 && (cKind != kind || cKind == 2))
				{
					tokens.Add(token.ToString());
					token.Clear();
				}
				token.Append(c);
				kind = cKind;
			}
			tokens.Add(token.ToString());
			return tokens.ToArray();
		}
	}
}
