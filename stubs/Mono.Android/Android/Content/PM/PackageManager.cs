// Stand-in for the Android host (Mono.Android): android.content.pm.PackageManager. The packages it knows are those the host installed (Install), the last installed being the one this process runs.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Content.PM
{
    [Register("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
    public class PackageManager : Java.Lang.Object
    {
        static readonly List<PackageInfo> installed = new List<PackageInfo>();
        static readonly List<ResolveInfo> services = new List<ResolveInfo>();
        static readonly List<KeyValuePair<Type, IntentFilter>> receivers = new List<KeyValuePair<Type, IntentFilter>>();
        static readonly List<KeyValuePair<Type, IntentFilter>> activities = new List<KeyValuePair<Type, IntentFilter>>();

        internal static readonly PackageManager Instance = new PackageManager();

        /// <summary>
        /// Host side: installs a package, as Android's installer would have; as there, the app's
        /// files folder (which the runtime names the Personal folder) is made with it.
        /// </summary>
        public static void Install(PackageInfo package)
        {
            lock (installed)
            {
                installed.RemoveAll(p => p.PackageName == package.PackageName);
                installed.Add(package);
            }
            System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal, System.Environment.SpecialFolderOption.DoNotVerify));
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

        /// <summary>Host side: declares a broadcast receiver class of the package with an intent filter, as its manifest does.</summary>
        public static void InstallReceiver(Type receiver, IntentFilter filter)
        {
            lock (receivers)
                receivers.Add(new KeyValuePair<Type, IntentFilter>(receiver, filter));
        }

        /// <summary>The declared receiver classes whose filter takes the intent's action, with its priority, higher priority first.</summary>
        internal static List<KeyValuePair<Type, int>> QueryReceivers(Intent intent)
        {
            lock (receivers)
                return receivers.Where(r => r.Value.MatchAction(intent.Action)).OrderByDescending(r => r.Value.Priority)
                    .GroupBy(r => r.Key).Select(g => new KeyValuePair<Type, int>(g.Key, g.First().Value.Priority)).ToList();
        }

        /// <summary>
        /// Host side: an activity of another app on the device (a phone's browser, its store) with
        /// the intent filter its manifest declares; it answers the intents that name no class.
        /// </summary>
        public static void InstallActivity(Type activity, IntentFilter filter)
        {
            lock (activities)
                activities.Add(new KeyValuePair<Type, IntentFilter>(activity, filter));
        }

        /// <summary>The installed activity whose filter takes the intent, or null.</summary>
        internal static Type ResolveActivity(Intent intent)
        {
            lock (activities)
                return activities.Where(a => a.Value.Matches(intent)).Select(a => a.Key).FirstOrDefault();
        }

        internal static string RunningPackageName
        {
            get
            {
                lock (installed)
                    return installed.Count == 0 ? null : installed[installed.Count - 1].PackageName;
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
