// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: whether a login may go through the native Facebook app; there is none here, so all log in alike.
namespace Xamarin.Facebook
{
    public enum SessionLoginBehavior
    {
        SsoWithFallback,
        SsoOnly,
        SuppressSso,
    }
}
