// Stand-in for the Android host (Mono.Android): android.view.ViewParent.
namespace Android.Views
{
    public interface IViewParent
    {
    }
}
