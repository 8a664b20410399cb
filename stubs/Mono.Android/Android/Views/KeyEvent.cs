// Stand-in for the Android host (Mono.Android): android.view.KeyEvent.
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/KeyEvent", DoNotGenerateAcw = true)]
    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; private set; }

        public Keycode KeyCode { get; private set; }

        public KeyEventFlags Flags { get; set; }

        /// <summary>The character the key types, 0 for none.</summary>
        public int UnicodeChar { get; set; }
    }
}
