// Stand-in for the Android host (Mono.Android): android.view.KeyEvent's key codes.
namespace Android.Views
{
    public enum Keycode
    {
        Unknown = 0,
        Back = 4,
        Enter = 66,
        Del = 67,
    }
}
