// Stand-in for the Android host (Mono.Android): android.app.Dialog, a window over the activity. Shown, it is created once and attached; dismissed, detached.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [Register("android/app/Dialog", DoNotGenerateAcw = true)]
    public class Dialog : Java.Lang.Object
    {
        bool created;

        public Dialog(Context context, int theme)
        {
            Context = context;
        }

        public Context Context { get; }

        public bool IsShowing { get; private set; }

        public View ContentView { get; private set; }

        /// <summary>Raised when the user cancels the dialog (back key, touch outside).</summary>
        public event EventHandler CancelEvent;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual void OnAttachedToWindow()
        {
        }

        public virtual void OnDetachedFromWindow()
        {
        }

        public bool RequestWindowFeature(int featureId)
        {
            return true;
        }

        public void AddContentView(View view, ViewGroup.LayoutParams @params)
        {
            view.LayoutParameters = @params;
            ContentView = view;
        }

        public void Show()
        {
            if (!created)
            {
                created = true;
                OnCreate(null);
            }
            if (!IsShowing)
            {
                IsShowing = true;
                OnAttachedToWindow();
            }
        }

        public virtual void Dismiss()
        {
            if (IsShowing)
            {
                IsShowing = false;
                OnDetachedFromWindow();
            }
        }

        /// <summary>Host side: the user cancels the dialog.</summary>
        public void Cancel()
        {
            if (CancelEvent != null)
                CancelEvent(this, EventArgs.Empty);
            Dismiss();
        }
    }
}
