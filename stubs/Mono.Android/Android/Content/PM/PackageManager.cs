// Stand-in for the Android host (Mono.Android): android.content.pm.PackageManager. The packages it knows are those the host installed (Install), the first of them being the one this process runs.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content.PM
{
    [Register("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
    public class PackageManager : Java.Lang.Object
    {
        static readonly List<PackageInfo> installed = new List<PackageInfo>();

        internal static readonly PackageManager Instance = new PackageManager();

        /// <summary>Host side: installs a package, as Android's installer would have.</summary>
        public static void Install(PackageInfo package)
        {
            lock (installed)
            {
                installed.RemoveAll(p => p.PackageName == package.PackageName);
                installed.Add(package);
            }
        }

        internal static string RunningPackageName
        {
            get
            {
                lock (installed)
                    return installed.Count == 0 ? null : installed[0].PackageName;
            }
        }

        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            lock (installed)
            {
                var package = installed.Find(p => p.PackageName == packageName);
                if (package == null)
                    throw new NameNotFoundException(packageName);
                return package;
            }
        }

        [Register("android/content/pm/PackageManager$NameNotFoundException", DoNotGenerateAcw = true)]
        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}
