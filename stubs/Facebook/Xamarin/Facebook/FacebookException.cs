// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: an error of the SDK.
namespace Xamarin.Facebook
{
    public class FacebookException : Java.Lang.Exception
    {
        public FacebookException()
        {
        }

        public FacebookException(string message) : base(message)
        {
        }

        public FacebookException(Java.Lang.Throwable throwable) : base(throwable.Message, throwable)
        {
        }
    }
}
