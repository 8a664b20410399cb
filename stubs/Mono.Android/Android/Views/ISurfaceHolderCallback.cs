// Stand-in for the Android host (Mono.Android): android.view.SurfaceHolder.Callback.
using Android.Graphics;

namespace Android.Views
{
    public interface ISurfaceHolderCallback
    {
        void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height);
        void SurfaceCreated(ISurfaceHolder holder);
        void SurfaceDestroyed(ISurfaceHolder holder);
    }
}
