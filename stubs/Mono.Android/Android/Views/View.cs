// Stand-in for the Android host (Mono.Android): android.view.View.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/View", DoNotGenerateAcw = true)]
    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        protected View(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Context Context { get; }

        public ViewStates Visibility { get; set; }

        public bool Focusable { get; set; }

        public bool FocusableInTouchMode { get; set; }

        public IViewParent Parent { get; internal set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public bool VerticalScrollBarEnabled { get; set; }

        public bool HorizontalScrollBarEnabled { get; set; }

        public event EventHandler Click;

        // Nothing draws or lays out plain views on this host: background and padding are kept by nothing.
        public void SetBackgroundColor(Color color)
        {
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        /// <summary>Host side: the view is clicked.</summary>
        public bool PerformClick()
        {
            if (Click == null)
                return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        /// <summary>The token of the window the view is in; null here, where no window manager hands one out.</summary>
        public Android.OS.IBinder WindowToken
        {
            get { return null; }
        }

        /// <summary>Host side: the view's window is shown.</summary>
        internal void DispatchAttachedToWindow()
        {
            OnAttachedToWindow();
        }

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(widthMeasureSpec, heightMeasureSpec);
        }

        // No layout pass reads a view's measured size on this host.
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
        }

        /// <summary>Sees a key before the input method does; true means handled.</summary>
        public virtual bool OnKeyPreIme(Keycode keyCode, KeyEvent e)
        {
            return false;
        }
    }
}
