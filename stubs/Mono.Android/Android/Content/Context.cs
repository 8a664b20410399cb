// Stand-in for the Android host (Mono.Android): android.content.Context, what an app asks its host for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Media;
using Android.Net;
using Android.Runtime;
using Android.Views.InputMethods;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string AlarmService = "alarm";
        public const string AudioService = "audio";
        public const string ClipboardService = "clipboard";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string NotificationService = "notification";
        public const string TelephonyService = "phone";
        public const string WifiService = "wifi";

        static readonly ActivityManager activityManager = new ActivityManager();
        static readonly AlarmManager alarmManager = new AlarmManager();
        static readonly AudioManager audioManager = new AudioManager();
        static readonly Android.Text.ClipboardManager clipboardManager = new Android.Text.ClipboardManager();
        static readonly ConnectivityManager connectivityManager = new ConnectivityManager();
        static readonly InputMethodManager inputMethodManager = new InputMethodManager();
        static readonly NotificationManager notificationManager = new NotificationManager();
        // Broadcasts are delivered one after another on a thread of their own, as on Android's main
        // thread, so a busy thread pool can't hold them back.
        static readonly System.Collections.Concurrent.BlockingCollection<Action> broadcasts = StartBroadcastThread();
        static readonly Android.Telephony.TelephonyManager telephonyManager = new Android.Telephony.TelephonyManager();
        static readonly Android.Net.Wifi.WifiManager wifiManager = new Android.Net.Wifi.WifiManager();
        static readonly ContentResolver contentResolver = new ContentResolver();
        // The receivers registered at run time, with their filters: the process's, as on Android.
        static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> registeredReceivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();

        readonly List<IServiceConnection> serviceConnections = new List<IServiceConnection>();

        protected Context()
        {
        }

        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public virtual Context ApplicationContext
        {
            get { return Application.Context ?? this; }
        }

        public virtual Context BaseContext
        {
            get { return this; }
        }

        /// <summary>The package this process runs: the first one the host installed.</summary>
        public virtual string PackageName
        {
            get { return PackageManager.RunningPackageName; }
        }

        /// <summary>
        /// Host side: the folder of the app's private data (its shared preferences); by default
        /// one per package in the user's local application data.
        /// </summary>
        public static string DataDirectory { get; set; }

        /// <summary>The application of the package this process runs.</summary>
        public virtual ApplicationInfo ApplicationInfo
        {
            get { return PackageManager.FindApplicationInfo(PackageName) ?? new ApplicationInfo { PackageName = PackageName }; }
        }

        /// <summary>A named set of preferences, kept in a file of the app's data folder.</summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            var directory = DataDirectory ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), PackageName ?? "app");
            return SharedPreferences.Open(directory, name);
        }

        public virtual PackageManager PackageManager
        {
            get { return PackageManager.Instance; }
        }

        public virtual Resources Resources
        {
            get { return Resources.System; }
        }

        public virtual ContentResolver ContentResolver
        {
            get { return contentResolver; }
        }

        /// <summary>
        /// Binds to the installed service that answers the intent; false when none does. As on
        /// Android, the connection is told later, not before this returns.
        /// </summary>
        public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags)
        {
            var found = PackageManager.QueryIntentServices(service, 0);
            if (found.Count == 0)
                return false;
            lock (serviceConnections)
                serviceConnections.Add(conn);
            var info = found[0];
            Task.Run(() => conn.OnServiceConnected(info.Component, info.Service.OnBind(service)));
            return true;
        }

        public virtual void UnbindService(IServiceConnection conn)
        {
            lock (serviceConnections)
            {
                if (!serviceConnections.Remove(conn))
                    throw new Java.Lang.IllegalArgumentException("Service not registered: " + conn);
            }
        }

        /// <summary>Starts the activity class the intent names, or else the installed activity of another app that takes it.</summary>
        public virtual void StartActivity(Intent intent)
        {
            Activity.Start(intent, null, 0);
        }

        /// <summary>
        /// Sends the intent to the receivers registered for its action and to those the package
        /// declares (each to a new instance of its class): later, as on Android, higher priority
        /// first.
        /// </summary>
        public virtual void SendBroadcast(Intent intent)
        {
            Deliver(intent, false);
        }

        /// <summary>
        /// As SendBroadcast, one receiver after another by priority; a receiver that aborts the
        /// broadcast keeps it from those after it.
        /// </summary>
        public virtual void SendOrderedBroadcast(Intent intent, string receiverPermission)
        {
            Deliver(intent, true);
        }

        void Deliver(Intent intent, bool ordered)
        {
            var receivers = new List<KeyValuePair<Func<BroadcastReceiver>, int>>();
            lock (registeredReceivers)
            {
                foreach (var registered in registeredReceivers)
                {
                    var receiver = registered.Key;
                    if (registered.Value.MatchAction(intent.Action))
                        receivers.Add(new KeyValuePair<Func<BroadcastReceiver>, int>(() => receiver, registered.Value.Priority));
                }
            }
            foreach (var declared in PackageManager.QueryReceivers(intent))
                receivers.Add(new KeyValuePair<Func<BroadcastReceiver>, int>(() => (BroadcastReceiver)Activator.CreateInstance(declared.Key), declared.Value));
            // A stable sort: of equal priority, the registered ones first.
            var byPriority = receivers.OrderByDescending(r => r.Value).Select(r => r.Key).ToList();
            var context = ApplicationContext;
            broadcasts.Add(() =>
            {
                foreach (var receiver in byPriority)
                {
                    var instance = receiver();
                    if (instance.Receive(context, intent, ordered))
                        return;
                }
            });
        }

        static System.Collections.Concurrent.BlockingCollection<Action> StartBroadcastThread()
        {
            var queue = new System.Collections.Concurrent.BlockingCollection<Action>();
            new Thread(() =>
            {
                foreach (var deliver in queue.GetConsumingEnumerable())
                    deliver();
            }) { IsBackground = true, Name = "broadcasts" }.Start();
            return queue;
        }

        /// <summary>Registers a receiver for the actions of the filter, until UnregisterReceiver.</summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (registeredReceivers)
                registeredReceivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (registeredReceivers)
            {
                if (registeredReceivers.RemoveAll(r => r.Key == receiver) == 0)
                    throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
            }
        }

        /// <summary>
        /// Starts the service class the intent names, later, as Android does; null when the package
        /// declares no such service.
        /// </summary>
        public virtual ComponentName StartService(Intent service)
        {
            if (service.ComponentType == null)
                throw new Java.Lang.IllegalArgumentException("Service Intent must be explicit: " + service.Action);
            if (!typeof(Service).IsAssignableFrom(service.ComponentType) || !service.ComponentType.IsDefined(typeof(ServiceAttribute), false))
                return null;
            ThreadPool.QueueUserWorkItem(_ => Service.Start(service));
            return new ComponentName(PackageName, service.ComponentType.FullName);
        }

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case ActivityService:
                    return activityManager;
                case AlarmService:
                    return alarmManager;
                case AudioService:
                    return audioManager;
                case ClipboardService:
                    return clipboardManager;
                case ConnectivityService:
                    return connectivityManager;
                case InputMethodService:
                    return inputMethodManager;
                case NotificationService:
                    return notificationManager;
                case TelephonyService:
                    return telephonyManager;
                case WifiService:
                    return wifiManager;
                default:
                    return null;
            }
        }
    }
}
