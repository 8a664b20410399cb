// Stand-in for the Android host (Mono.Android): android.content.pm.PackageManager. The packages it knows are those the host installed (Install), the first of them being the one this process runs.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content.PM
{
    [Register("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
    public class PackageManager : Java.Lang.Object
    {
        static readonly List<PackageInfo> installed = new List<PackageInfo>();
        static readonly List<ResolveInfo> services = new List<ResolveInfo>();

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

        /// <summary>Host side: installs a service that answers intents with this action, as its package's manifest declares.</summary>
        public static void InstallService(ComponentName component, string action, Android.App.Service service)
        {
            lock (services)
            {
                services.RemoveAll(s => s.Component.PackageName == component.PackageName && s.Component.ClassName == component.ClassName);
                services.Add(new ResolveInfo(component, action, service));
            }
        }

        /// <summary>Host side: removes a service that InstallService installed.</summary>
        public static void UninstallService(ComponentName component)
        {
            lock (services)
                services.RemoveAll(s => s.Component.PackageName == component.PackageName && s.Component.ClassName == component.ClassName);
        }

        /// <summary>The installed services that answer the intent's action, in its package if it names one.</summary>
        public virtual IList<ResolveInfo> QueryIntentServices(Intent intent, PackageInfoFlags flags)
        {
            lock (services)
                return services.FindAll(s => s.Action == intent.Action && (intent.Package == null || intent.Package == s.Component.PackageName));
        }

        internal static string RunningPackageName
        {
            get
            {
                lock (installed)
                    return installed.Count == 0 ? null : installed[0].PackageName;
            }
        }

        internal static ApplicationInfo FindApplicationInfo(string packageName)
        {
            lock (installed)
            {
                var package = installed.Find(p => p.PackageName == packageName);
                return package == null ? null : package.ApplicationInfo;
            }
        }

        public virtual IList<PackageInfo> GetInstalledPackages(PackageInfoFlags flags)
        {
            lock (installed)
                return new List<PackageInfo>(installed);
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
