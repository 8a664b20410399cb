// Stand-in for the Android host (Mono.Android): org.json.JSONException, a value missing or of another type.
using Android.Runtime;

namespace Org.Json
{
    [Register("org/json/JSONException", DoNotGenerateAcw = true)]
    public class JSONException : Java.Lang.Exception
    {
        public JSONException(string message) : base(message)
        {
        }
    }
}
