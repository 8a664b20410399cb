// Stand-in for the Android host (Mono.Android): android.view.SurfaceHolder.
namespace Android.Views
{
    public interface ISurfaceHolder
    {
        Surface Surface { get; }

        /// <summary>Makes the surface keep this size whatever the size of the view.</summary>
        void SetFixedSize(int width, int height);
    }
}
