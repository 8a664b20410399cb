// Stand-in for the Android host (Mono.Android): android.util.Base64, decoding Base64 text as Android does (whitespace skipped, padding optional).
using System;
using System.Text;

namespace Android.Util
{
    public static class Base64
    {
        /// <summary>With the default flags, as on Android, lines of 76 characters, each ended by a line break.</summary>
        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            var encoded = Convert.ToBase64String(input);
            var text = new StringBuilder();
            for (var i = 0; i < encoded.Length; i += 76)
                text.Append(encoded, i, Math.Min(76, encoded.Length - i)).Append('\n');
            return text.ToString();
        }

        public static byte[] Decode(string str, Base64Flags flags)
        {
            var text = new StringBuilder(str.Length + 3);
            foreach (var c in str)
            {
                if (!char.IsWhiteSpace(c))
                    text.Append(c);
            }
            while (text.Length % 4 != 0)
                text.Append('=');
            try
            {
                return Convert.FromBase64String(text.ToString());
            }
            catch (FormatException)
            {
                throw new Java.Lang.IllegalArgumentException("bad base-64");
            }
        }
    }
}
