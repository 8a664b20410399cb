// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: the error a Graph request answers with.
namespace Xamarin.Facebook
{
    public class FacebookRequestError : Java.Lang.Object
    {
        internal FacebookRequestError(int errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        public int ErrorCode { get; }

        public string ErrorMessage { get; }
    }
}
