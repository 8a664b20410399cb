// Stand-in for the Android host (Mono.Android): android.app.Activity. The host drives its lifecycle through the Perform* calls, as Android does.
using System;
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

        /// <summary>Ends the activity.</summary>
        public void Finish()
        {
            finished = true;
        }

        /// <summary>The back key; by default it finishes the activity.</summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void TakeKeyEvents(bool get)
        {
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

        public virtual void OnWindowFocusChanged(bool hasFocus)
        {
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            return false;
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
    }
}
