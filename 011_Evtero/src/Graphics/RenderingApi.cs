/*
 * Rendering back-end choice: automatic, OpenGL ES 2 or DirectX.
 */
namespace Evtero.Graphics
{
    public enum RenderingApi
    {
        Auto,
        OpenGLES2,
        DirectX
    }
}
