namespace Evtero.Graphics
{
    /// <summary>
    /// Rasterizer settings: whether drawing is cut to the device's ScissorRectangle, and the
    /// width of drawn lines.
    /// </summary>
    public struct RasterizerDescription : IGraphicsResourceDescription
    {
        public bool ScissocTestEnable;
        public float LineWidth;
    }
}
