// Stand-in for the Android host (Mono.Android): android.net.Uri, kept as the text it was parsed from.
using Android.Runtime;

namespace Android.Net
{
    [Register("android/net/Uri", DoNotGenerateAcw = true)]
    public class Uri : Java.Lang.Object
    {
        readonly string uriString;

        Uri(string uriString)
        {
            this.uriString = uriString;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        /// <summary>The part before the first colon, null for a relative link.</summary>
        public string Scheme
        {
            get
            {
                var colon = uriString.IndexOf(':');
                return colon > 0 ? uriString.Substring(0, colon) : null;
            }
        }

        public override string ToString()
        {
            return uriString;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Uri;
            return other != null && other.uriString == uriString;
        }

        public override int GetHashCode()
        {
            return uriString == null ? 0 : uriString.GetHashCode();
        }
    }
}
