// Stand-in for the Android host (Mono.Android): android.net.Uri, kept as the text it was parsed from.
using Android.Runtime;

namespace Android.Net
{
    [Register("android/net/Uri", DoNotGenerateAcw = true)]
    public sealed class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override bool Equals(object obj)
        {
            var other = obj as Uri;
            return other != null && other.text == text;
        }

        public override int GetHashCode()
        {
            return text == null ? 0 : text.GetHashCode();
        }

        public override string ToString()
        {
            return text;
        }
    }
}
