// Stand-in for OpenTK.Platform.Android.AndroidGraphicsMode (Xamarin.Android's OpenTK): the pixel
// format of a game view's frame buffer, here a plain OpenTK 2.0 GraphicsMode. A window surface on
// Android is always double-buffered, so 0 buffers asks for 2 (OpenTK would make it single-buffered).
using OpenTK.Graphics;

namespace OpenTK.Platform.Android
{
    public class AndroidGraphicsMode : GraphicsMode
    {
        public AndroidGraphicsMode(ColorFormat color, int depth, int stencil, int samples, int buffers, bool stereo)
            : base(color, depth, stencil, samples, 0, buffers > 0 ? buffers : 2, stereo)
        {
        }
    }
}
