// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: what a Graph request answers: an object, or an error.
using Xamarin.Facebook.Model;

namespace Xamarin.Facebook
{
    public class Response : Java.Lang.Object
    {
        internal Response(IGraphObject graphObject, FacebookRequestError error)
        {
            GraphObject = graphObject;
            Error = error;
        }

        public IGraphObject GraphObject { get; }

        public FacebookRequestError Error { get; }
    }
}
