/*
 * Describes a texture to create by its size and color.
 */
namespace Evtero.Graphics
{
    public struct TextureDescription : IGraphicsResourceDescription
    {
        public Size Size;
        public Color Color;
    }
}
