// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: the user backed out of a login, a permission request or a dialog.
namespace Xamarin.Facebook
{
    public class FacebookOperationCanceledException : FacebookException
    {
        public FacebookOperationCanceledException() : base("the user cancelled")
        {
        }
    }
}
