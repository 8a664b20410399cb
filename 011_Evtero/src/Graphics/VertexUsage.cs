/*
 * Roles of a vertex element: position, color or texture coordinate.
 */
namespace Evtero.Graphics
{
    public enum VertexUsage
    {
        Position,
        Color,
        TextureCoordinate
    }
}
