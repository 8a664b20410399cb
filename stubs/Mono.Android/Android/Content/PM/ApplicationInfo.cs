// Stand-in for the Android host (Mono.Android): android.content.pm.ApplicationInfo.
using Android.Runtime;

namespace Android.Content.PM
{
    [Register("android/content/pm/ApplicationInfo", DoNotGenerateAcw = true)]
    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        /// <summary>The path of the installed package file (the APK, a zip holding assets/).</summary>
        public string SourceDir { get; set; }
    }
}
