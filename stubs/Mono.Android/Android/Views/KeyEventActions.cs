// Stand-in for the Android host (Mono.Android): whether a key went down or up.
namespace Android.Views
{
    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
    }
}
