// Stand-in for the Android host (Mono.Android): android.content.ComponentName, a package and one of its classes.
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/ComponentName", DoNotGenerateAcw = true)]
    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public string PackageName { get; private set; }

        public string ClassName { get; private set; }
    }
}
