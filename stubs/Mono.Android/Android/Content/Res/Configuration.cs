// Stand-in for the Android host (Mono.Android): android.content.res.Configuration.
using Android.Runtime;

namespace Android.Content.Res
{
    [Register("android/content/res/Configuration", DoNotGenerateAcw = true)]
    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; }
    }
}
