// Stand-in for the Android host (Mono.Android): android.content.res.Configuration's orientations.
namespace Android.Content.Res
{
    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2
    }
}
