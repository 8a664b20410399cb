// Launcher stand-in: what Android reads from an app's manifest, from the package file and the attributes on the app's classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;

// The tests start the app as the launcher does, from its manifest.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("BrivaRix.Tests")]

namespace Launcher
{
    /// <summary>
    /// The package's name and version come from the AndroidManifest.xml in its package file. Its
    /// components are those the Android attributes mark in the app's assemblies (those beside the
    /// launcher that are built against the host), as the build writes them into the manifest:
    /// the [Application] class, the [Activity] with MainLauncher = true, the [BroadcastReceiver]s
    /// with their [IntentFilter]s ("@PACKAGE_NAME@" in an action is the package name) and the
    /// [Service]s.
    /// </summary>
    sealed class AppManifest
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        AppManifest()
        {
            Receivers = new List<KeyValuePair<Type, IntentFilter>>();
            Services = new List<Type>();
        }

        public string PackageFile { get; private set; }

        public string PackageName { get; private set; }

        public int VersionCode { get; private set; }

        public string VersionName { get; private set; }

        /// <summary>The [Application] class; null when the app declares none.</summary>
        public Type ApplicationType { get; private set; }

        /// <summary>The activity the launcher starts; null when the app declares none.</summary>
        public Type MainActivityType { get; private set; }

        public List<KeyValuePair<Type, IntentFilter>> Receivers { get; private set; }

        public List<Type> Services { get; private set; }

        public static AppManifest Read(string packageFile, string appFolder)
        {
            var manifest = new AppManifest { PackageFile = packageFile };
            using (var package = ZipFile.OpenRead(packageFile))
            {
                var entry = package.GetEntry("AndroidManifest.xml");
                if (entry == null)
                    throw new InvalidDataException(packageFile + " holds no AndroidManifest.xml");
                using (var stream = entry.Open())
                {
                    var root = XDocument.Load(stream).Root;
                    manifest.PackageName = (string)root.Attribute("package");
                    manifest.VersionCode = (int?)root.Attribute(AndroidNs + "versionCode") ?? 0;
                    manifest.VersionName = (string)root.Attribute(AndroidNs + "versionName");
                }
            }
            foreach (var type in AppTypes(appFolder))
                manifest.Declare(type);
            return manifest;
        }

        /// <summary>Installs the package, as Android's installer does: its file, version and receivers.</summary>
        public void Install()
        {
            PackageManager.Install(new PackageInfo
            {
                PackageName = PackageName,
                VersionCode = VersionCode,
                VersionName = VersionName,
                ApplicationInfo = new ApplicationInfo { PackageName = PackageName, SourceDir = PackageFile },
                Signatures = new Signature[0],
            });
            foreach (var receiver in Receivers)
                PackageManager.InstallReceiver(receiver.Key, receiver.Value);
        }

        /// <summary>Makes the application object as the runtime wraps the one Java made, or a plain Application when the app declares none.</summary>
        public Application CreateApplication()
        {
            if (ApplicationType == null)
                return new Application();
            var handle = JNIEnv.CreateInstance(ApplicationType, "()V");
            return (Application)Activator.CreateInstance(ApplicationType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new object[] { handle, JniHandleOwnership.TransferLocalRef }, null);
        }

        void Declare(Type type)
        {
            if (!type.IsClass || type.IsAbstract)
                return;
            if (ApplicationType == null && type.IsSubclassOf(typeof(Application)) && type.IsDefined(typeof(ApplicationAttribute), false))
                ApplicationType = type;
            var activity = type.GetCustomAttribute<ActivityAttribute>(false);
            if (MainActivityType == null && activity != null && activity.MainLauncher && type.IsSubclassOf(typeof(Activity)))
                MainActivityType = type;
            var receiver = type.GetCustomAttribute<BroadcastReceiverAttribute>(false);
            if (receiver != null && receiver.Enabled && type.IsSubclassOf(typeof(BroadcastReceiver)))
            {
                foreach (var filter in type.GetCustomAttributes<IntentFilterAttribute>(false))
                {
                    var intentFilter = new IntentFilter { Priority = filter.Priority };
                    foreach (var action in filter.Actions)
                        intentFilter.AddAction(action.Replace("@PACKAGE_NAME@", PackageName));
                    Receivers.Add(new KeyValuePair<Type, IntentFilter>(type, intentFilter));
                }
            }
            if (type.IsSubclassOf(typeof(Service)) && type.IsDefined(typeof(ServiceAttribute), false))
                Services.Add(type);
        }

        static IEnumerable<Type> AppTypes(string appFolder)
        {
            foreach (var path in Directory.GetFiles(appFolder, "*.dll").OrderBy(p => p, StringComparer.Ordinal))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.Load(AssemblyName.GetAssemblyName(path));
                }
                catch (Exception e) when (e is BadImageFormatException || e is FileNotFoundException || e is FileLoadException)
                {
                    continue;
                }
                if (!assembly.GetReferencedAssemblies().Any(r => r.Name == "Mono.Android"))
                    continue;
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types.OrderBy(t => t.FullName, StringComparer.Ordinal))
                    yield return type;
            }
        }
    }
}
