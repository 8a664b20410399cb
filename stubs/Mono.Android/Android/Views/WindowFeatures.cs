// Stand-in for the Android host (Mono.Android): window features.
namespace Android.Views
{
    public enum WindowFeatures
    {
        NoTitle = 1,
    }
}
