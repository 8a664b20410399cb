// Stand-in for the Android host (Mono.Android): android.view.KeyEvent's key codes.
namespace Android.Views
{
    public enum Keycode
    {
        Unknown = 0,
        Back = 4,
        // Num1 to Num9 follow Num0, B to Z follow A.
        Num0 = 7,
        A = 29,
        Enter = 66,
        Del = 67,
    }
}
