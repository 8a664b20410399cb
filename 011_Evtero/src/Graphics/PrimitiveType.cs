/*
 * Primitive topologies that a draw call can use.
 */
namespace Evtero.Graphics
{
    public enum PrimitiveType
    {
        TriangleList,
        TriangleStrip,
        LineList,
        LineStrip,
        LineLoop,
        Points,
        TriangleFan
    }
}
