// Stand-in for the surface holder of OpenTK.Platform.Android.AndroidGameView: it keeps the surface
// and the fixed size that the game window is made with.
using Android.Views;

namespace OpenTK.Platform.Android
{
    internal sealed class GameViewSurfaceHolder : ISurfaceHolder
    {
        readonly Surface surface = new Surface();

        public Surface Surface
        {
            get { return surface; }
        }

        public int FixedWidth { get; private set; }

        public int FixedHeight { get; private set; }

        public void SetFixedSize(int width, int height)
        {
            FixedWidth = width;
            FixedHeight = height;
        }
    }
}
