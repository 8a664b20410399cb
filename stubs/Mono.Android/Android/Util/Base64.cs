// Stand-in for the Android host (Mono.Android): android.util.Base64, decoding Base64 text as Android does (whitespace skipped, padding optional).
using System;
using System.Text;

namespace Android.Util
{
    public static class Base64
    {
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
