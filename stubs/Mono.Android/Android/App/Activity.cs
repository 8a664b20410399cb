// Stand-in for the Android host (Mono.Android): android.app.Activity. The host drives its lifecycle through the Perform* calls, as Android does.
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : Context
    {
        readonly Window window = new Window();
        static readonly IWindowManager windowManager = new WindowManager();
        bool shown;
        Activity resultTo;
        int resultRequestCode;
        Result resultCode = Result.Canceled;
        Intent resultData;
        bool finished;

        public Activity()
        {
        }

        protected Activity(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Window Window
        {
            get { return window; }
        }

        public ScreenOrientation RequestedOrientation { get; set; }

        public IWindowManager WindowManager
        {
            get { return windowManager; }
        }

        public View ContentView { get; private set; }

        public void SetContentView(View view)
        {
            ContentView = view;
        }

        /// <summary>No layout resources ship, so a layout id inflates no views here.</summary>
        public void SetContentView(int layoutResID)
        {
        }

        /// <summary>The back key; by default it finishes the activity.</summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        /// <summary>Whether Finish was called: the host then pauses, stops and destroys the activity.</summary>
        public bool IsFinishing
        {
            get { return finished; }
        }

        public void TakeKeyEvents(bool get)
        {
        }

        /// <summary>The intent that started this activity.</summary>
        public Intent Intent { get; set; }

        public void SetResult(Result resultCode)
        {
            SetResult(resultCode, null);
        }

        public void SetResult(Result resultCode, Intent data)
        {
            this.resultCode = resultCode;
            resultData = data;
        }

        /// <summary>Ends the activity: one started for a result hands it to the activity that asked.</summary>
        public void Finish()
        {
            finished = true;
            var to = resultTo;
            resultTo = null;
            if (to != null)
                to.PerformActivityResult(resultRequestCode, resultCode, resultData);
        }

        /// <summary>Starts what a PendingIntent names; its result comes back to OnActivityResult with this request code.</summary>
        public void StartIntentSenderForResult(IntentSender intent, int requestCode, Intent fillInIntent, ActivityFlags flagsMask, ActivityFlags flagsValues, int extraFlags)
        {
            Start(intent.Intent, this, requestCode);
        }

        /// <summary>
        /// Host side: starts the activity class an intent names, or else the installed activity
        /// that takes it, later, as Android does on its main thread.
        /// </summary>
        internal static void Start(Intent intent, Activity resultTo, int requestCode)
        {
            var type = intent.ComponentType ?? PackageManager.ResolveActivity(intent);
            if (type == null)
                throw new ActivityNotFoundException("No Activity found to handle Intent { act=" + intent.Action + " }");
            Task.Run(() =>
            {
                var activity = (Activity)Activator.CreateInstance(type);
                activity.Intent = intent;
                activity.resultTo = resultTo;
                activity.resultRequestCode = requestCode;
                activity.PerformCreate(null);
                if (!activity.finished)
                {
                    activity.PerformStart();
                    activity.PerformResume();
                }
            });
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        /// <summary>An intent for the running activity (one started anew would be its Intent).</summary>
        protected virtual void OnNewIntent(Intent intent)
        {
        }

        public virtual void OnWindowFocusChanged(bool hasFocus)
        {
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }

        /// <summary>As Android's own: the back key's release is the back button pressed.</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (e.KeyCode != Keycode.Back)
                return false;
            if (e.Action == KeyEventActions.Up)
                OnBackPressed();
            return true;
        }

        // Host side: the lifecycle as Android drives it.
        public void PerformCreate(Bundle savedInstanceState) { OnCreate(savedInstanceState); }
        public void PerformStart() { OnStart(); }
        public void PerformResume()
        {
            OnResume();
            // Android shows the activity's window after its first OnResume: its content view is
            // attached then (a game view gets its surface).
            if (!shown && ContentView != null)
            {
                shown = true;
                ContentView.DispatchAttachedToWindow();
            }
        }
        public void PerformPause() { OnPause(); }
        public void PerformStop() { OnStop(); }
        public void PerformDestroy() { OnDestroy(); }
        public void PerformSaveInstanceState(Bundle outState) { OnSaveInstanceState(outState); }
        public void PerformActivityResult(int requestCode, Result resultCode, Intent data) { OnActivityResult(requestCode, resultCode, data); }
        public void PerformNewIntent(Intent intent) { OnNewIntent(intent); }
    }
}
