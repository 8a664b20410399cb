// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: where an access token came from.
namespace Xamarin.Facebook
{
    public enum AccessTokenSource
    {
        None,
    }
}
