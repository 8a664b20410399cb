// Launcher stand-in: plays Android's part for the app built beside it: installs its package file, starts its application and main activity, hands them the window's input and the intents typed on stdin.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using OpenTK;
using OpenTK.Input;
using OpenTK.Platform.Android;

namespace Launcher
{
    /// <summary>
    /// Usage: Launcher [PACKAGE_FILE] (BrivaRix.Android.apk beside the launcher by default).
    /// The launcher's thread is the app's main thread: it creates the application (OnCreate) and
    /// the main activity (Create, Start, Resume, window focus), then runs what comes in: the game
    /// window's left mouse button as touches (OnTouchEvent), Escape as the back key (the view's
    /// OnKeyPreIme, then DispatchKeyEvent), the characters typed, Backspace and Enter as the
    /// on-screen keyboard's keys (DispatchKeyEvent), and these lines on stdin, sent as intents:
    ///   broadcast ACTION [EXTRA...]   to the receivers whose intent filter takes ACTION, one after
    ///                                 another by priority, as the push service sends its pushes
    ///   service CLASS [EXTRA...]      starts the service of that class name
    ///   view URL                      opens a link (ACTION_VIEW) in the running main activity, as
    ///                                 Android hands a link to an activity already started
    /// where an EXTRA is --es KEY TEXT, --ei KEY INT, --el KEY LONG or --ez KEY BOOL, "@PACKAGE_NAME@"
    /// stands for the package name and "double quotes" hold spaces. When the window is closed, the
    /// activity finishes or Ctrl+C comes, the activity is paused, stopped and destroyed. As the
    /// phone's status bar it shows each notification posted, and as its browser and store the
    /// links the app opens (LinkViewer), on its standard error. It has Google Play's billing
    /// (PlayStore), where nobody pays.
    /// </summary>
    static class Program
    {
        const string DefaultPackageFile = "BrivaRix.Android.apk";
        static readonly BlockingCollection<Action> mainThread = new BlockingCollection<Action>();
        static volatile bool closing;

        static int Main(string[] args)
        {
            string packageFile = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, DefaultPackageFile));
            AppManifest manifest;
            try
            {
                manifest = AppManifest.Read(packageFile, AppContext.BaseDirectory);
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is System.Xml.XmlException)
            {
                Console.Error.WriteLine("launcher: cannot read the package file {0}: {1}", packageFile, e.Message);
                return 1;
            }
            if (manifest.MainActivityType == null)
            {
                Console.Error.WriteLine("launcher: {0} has no activity with [Activity(MainLauncher = true)]: nothing to start", manifest.PackageName);
                return 1;
            }
            manifest.Install();
            LinkViewer.Install();
            PlayStore.Install();

            var application = manifest.CreateApplication();
            // The status bar shows each notification's title and text as it is posted.
            ((NotificationManager)application.GetSystemService(Context.NotificationService)).Posted += (id, notification) =>
                Console.Error.WriteLine("launcher: notification {0}: {1}: {2}", id,
                    notification.Extras.GetString(Notification.ExtraTitle), notification.Extras.GetString(Notification.ExtraText));
            application.OnCreate();

            var activity = (Activity)Activator.CreateInstance(manifest.MainActivityType);
            activity.Intent = new Intent(Intent.ActionMain);
            activity.PerformCreate(null);
            var view = activity.ContentView as AndroidGameView;
            if (view != null)
                view.WindowCreated += window => TakeInput(window, view, activity);
            activity.PerformStart();
            activity.PerformResume();
            activity.OnWindowFocusChanged(true);
            Console.Error.WriteLine("launcher: {0} {1} started: {2}", manifest.PackageName, manifest.VersionName, manifest.MainActivityType.FullName);

            Console.CancelKeyPress += (s, e) =>
            {
                // A second Ctrl+C ends the process at once.
                e.Cancel = !closing;
                closing = true;
            };
            new Thread(() => ReadCommands(application, activity, manifest)) { IsBackground = true, Name = "stdin" }.Start();
            while (!closing && !activity.IsFinishing)
            {
                Action action;
                if (mainThread.TryTake(out action, 100))
                    action();
            }

            activity.PerformPause();
            activity.PerformStop();
            activity.PerformDestroy();
            Console.Error.WriteLine("launcher: {0} destroyed", manifest.MainActivityType.FullName);
            return 0;
        }

        /// <summary>Runs on the GL thread, which raises the window's events; they are handled on the main thread.</summary>
        static void TakeInput(INativeWindow window, View view, Activity activity)
        {
            bool down = false;
            long downTime = 0;
            window.MouseDown += (s, e) =>
            {
                if (e.Button != MouseButton.Left)
                    return;
                down = true;
                downTime = Environment.TickCount64;
                Touch(activity, downTime, MotionEventActions.Down, e.X, e.Y);
            };
            window.MouseMove += (s, e) =>
            {
                if (down)
                    Touch(activity, downTime, MotionEventActions.Move, e.X, e.Y);
            };
            window.MouseUp += (s, e) =>
            {
                if (e.Button != MouseButton.Left || !down)
                    return;
                down = false;
                Touch(activity, downTime, MotionEventActions.Up, e.X, e.Y);
            };
            var keysDown = new HashSet<Key>();
            window.KeyDown += (s, e) =>
            {
                keysDown.Add(e.Key);
                Key(view, activity, e.Key, KeyEventActions.Down);
            };
            // A key comes up once after it went down, as a phone's do (X may tell a release twice).
            window.KeyUp += (s, e) =>
            {
                if (keysDown.Remove(e.Key))
                    Key(view, activity, e.Key, KeyEventActions.Up);
            };
            window.KeyPress += (s, e) => Type(activity, e.KeyChar);
            window.Closing += (s, e) =>
            {
                // The window goes with the activity's view when the activity is destroyed.
                e.Cancel = true;
                closing = true;
            };
        }

        static void Touch(Activity activity, long downTime, MotionEventActions action, int x, int y)
        {
            var motion = MotionEvent.Obtain(downTime, Environment.TickCount64, action, x, y, MetaState.None);
            mainThread.Add(() => activity.OnTouchEvent(motion));
        }

        /// <summary>
        /// A phone's keyboard is on its screen: of the keys a phone has, Escape gives the back key
        /// (from the system: the view sees it before the input method does); Backspace and Enter
        /// give the on-screen keyboard's Del and Enter.
        /// </summary>
        static void Key(View view, Activity activity, Key key, KeyEventActions action)
        {
            if (key == OpenTK.Input.Key.BackSpace || key == OpenTK.Input.Key.Enter || key == OpenTK.Input.Key.KeypadEnter)
                mainThread.Add(() => activity.DispatchKeyEvent(new KeyEvent(action, key == OpenTK.Input.Key.BackSpace ? Keycode.Del : Keycode.Enter)));
            if (key != OpenTK.Input.Key.Escape)
                return;
            var e = new KeyEvent(action, Keycode.Back) { Flags = KeyEventFlags.FromSystem };
            mainThread.Add(() =>
            {
                if (!view.OnKeyPreIme(e.KeyCode, e))
                    activity.DispatchKeyEvent(e);
            });
        }

        /// <summary>A character typed: the on-screen keyboard sends its key down and up to the activity, digits and letters with their key code.</summary>
        static void Type(Activity activity, char c)
        {
            if (char.IsControl(c))
                return;
            var lower = char.ToLowerInvariant(c);
            var code = c >= '0' && c <= '9' ? Keycode.Num0 + (c - '0') : lower >= 'a' && lower <= 'z' ? Keycode.A + (lower - 'a') : Keycode.Unknown;
            mainThread.Add(() =>
            {
                activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, code) { UnicodeChar = c });
                activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, code) { UnicodeChar = c });
            });
        }

        static void ReadCommands(Context context, Activity activity, AppManifest manifest)
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                var words = Regex.Matches(line.Replace("@PACKAGE_NAME@", manifest.PackageName), "\"([^\"]*)\"|(\\S+)")
                    .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
                if (words.Length == 0)
                    continue;
                try
                {
                    var send = Command(context, activity, manifest, words);
                    mainThread.Add(send);
                }
                catch (Exception e) when (e is FormatException || e is OverflowException)
                {
                    Console.Error.WriteLine("launcher: {0}", e.Message);
                }
            }
        }

        /// <summary>What a command line sends; FormatException when it is not one.</summary>
        static Action Command(Context context, Activity activity, AppManifest manifest, string[] words)
        {
            if (words.Length < 2 || (words.Length - 2) % 3 != 0)
                throw new FormatException("commands: broadcast ACTION [EXTRA...] | service CLASS [EXTRA...] | view URL; EXTRA: --es|--ei|--el|--ez KEY VALUE");
            Intent intent;
            Action send;
            switch (words[0])
            {
                case "broadcast":
                    intent = new Intent(words[1]);
                    int receivers = manifest.Receivers.Where(r => r.Value.MatchAction(intent.Action)).Select(r => r.Key).Distinct().Count();
                    send = () =>
                    {
                        Console.Error.WriteLine("launcher: broadcast {0} to {1} declared receiver(s) and those registered", intent.Action, receivers);
                        context.SendOrderedBroadcast(intent, null);
                    };
                    break;
                case "service":
                    var service = manifest.Services.FirstOrDefault(t => t.Name == words[1] || t.FullName == words[1]);
                    if (service == null)
                        throw new FormatException("no service " + words[1] + "; the app declares: " + string.Join(", ", manifest.Services.Select(t => t.FullName)));
                    intent = new Intent(context, service);
                    send = () =>
                    {
                        Console.Error.WriteLine("launcher: starting service {0}", service.FullName);
                        context.StartService(intent);
                    };
                    break;
                case "view":
                    intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(words[1]));
                    send = () =>
                    {
                        Console.Error.WriteLine("launcher: opening {0} in {1}", words[1], activity.GetType().FullName);
                        activity.PerformNewIntent(intent);
                    };
                    break;
                default:
                    throw new FormatException("unknown command " + words[0]);
            }
            for (int i = 2; i < words.Length; i += 3)
                PutExtra(intent, words[i], words[i + 1], words[i + 2]);
            return send;
        }

        static void PutExtra(Intent intent, string option, string key, string value)
        {
            switch (option)
            {
                case "--es":
                    intent.PutExtra(key, value);
                    break;
                case "--ei":
                    intent.PutExtra(key, int.Parse(value));
                    break;
                case "--el":
                    intent.PutExtra(key, long.Parse(value));
                    break;
                case "--ez":
                    intent.PutExtra(key, bool.Parse(value));
                    break;
                default:
                    throw new FormatException("unknown extra " + option);
            }
        }
    }
}
