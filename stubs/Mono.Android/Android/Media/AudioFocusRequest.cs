// Stand-in for the Android host (Mono.Android): the answer to an audio focus request.
namespace Android.Media
{
    public enum AudioFocusRequest
    {
        Failed = 0,
        Granted = 1,
    }
}
