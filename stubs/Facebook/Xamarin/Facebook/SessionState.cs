// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: the states a session goes through.
namespace Xamarin.Facebook
{
    public enum SessionState
    {
        Created,
        CreatedTokenLoaded,
        Opened,
        OpenedTokenUpdated,
        ClosedLoginFailed,
        Closed,
    }
}
