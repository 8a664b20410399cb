// Stand-in for the Android host (Mono.Android): android.content.pm.PackageInfo.
using Android.Runtime;

namespace Android.Content.PM
{
    [Register("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public int VersionCode { get; set; }

        public string VersionName { get; set; }

        public ApplicationInfo ApplicationInfo { get; set; }

        /// <summary>The certificates the package is signed with.</summary>
        public Signature[] Signatures { get; set; }
    }
}
