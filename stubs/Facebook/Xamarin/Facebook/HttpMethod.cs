// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: how a Graph request is sent.
namespace Xamarin.Facebook
{
    public enum HttpMethod
    {
        Get,
        Post,
    }
}
