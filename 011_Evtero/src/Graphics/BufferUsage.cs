/*
 * Hints whether buffer contents are set once or updated often.
 */
namespace Evtero.Graphics
{
    public enum BufferUsage
    {
        StaticDraw,
        DynamicDraw
    }
}
