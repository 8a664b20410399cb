namespace Evtero.Graphics
{
    /// <summary>
    /// How drawn colors combine with the target: result = source * SourceBlendFactor (op)
    /// destination * DestinationBlendFactor, written only to the channels in WriteColorMask.
    /// </summary>
    public struct BlendDescription : IGraphicsResourceDescription
    {
        public bool Enable;
        public BlendFunction BlendFunction;
        public BlendFactor SourceBlendFactor;
        public BlendFactor DestinationBlendFactor;
        public ColorWriteMask WriteColorMask;

        /// <summary>
        /// Blending off: the drawn color replaces the target, in every channel.
        /// </summary>
        public static BlendDescription Opaque
        {
            get
            {
                return new BlendDescription
                {
                    Enable = false,
                    BlendFunction = BlendFunction.Add,
                    SourceBlendFactor = BlendFactor.One,
                    DestinationBlendFactor = BlendFactor.Zero,
                    WriteColorMask = ColorWriteMask.All
                };
            }
        }
    }
}
