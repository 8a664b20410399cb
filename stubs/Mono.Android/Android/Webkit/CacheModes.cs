// Stand-in for the Android host (Mono.Android): how a web view uses its cache.
namespace Android.Webkit
{
    public enum CacheModes
    {
        Default = -1,
        NoCache = 2,
    }
}
