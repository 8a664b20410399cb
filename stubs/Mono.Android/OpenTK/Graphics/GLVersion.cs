// Stand-in for OpenTK.Graphics.GLVersion (Xamarin.Android's OpenTK): the OpenGL ES version a game
// view asks for. OpenTK 2.0 has no such type.
namespace OpenTK.Graphics
{
    public enum GLVersion
    {
        ES2 = 2
    }
}
