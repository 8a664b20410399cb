// Stand-in for the Android host (Mono.Android): why a web view failed to load a page.
namespace Android.Webkit
{
    public enum ClientError
    {
        Unknown = -1,
    }
}
