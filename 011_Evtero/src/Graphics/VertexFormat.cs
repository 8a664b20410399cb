/*
 * Data formats that a vertex element can use.
 */
namespace Evtero.Graphics
{
    public enum VertexFormat
    {
        Vector2D,
        Color,
        ColorF
    }
}
