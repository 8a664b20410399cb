// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: a web dialog's page failed to load.
namespace Xamarin.Facebook
{
    public class FacebookDialogException : FacebookException
    {
        public FacebookDialogException(string message, int errorCode, string failingUrl) : base(message)
        {
            ErrorCode = errorCode;
            FailingUrl = failingUrl;
        }

        public int ErrorCode { get; }

        public string FailingUrl { get; }
    }
}
