// Stand-in for the Android host (Mono.Android): audio streams.
namespace Android.Media
{
    public enum Stream
    {
        Music = 3,
    }
}
