namespace Evtero.Graphics
{
    /// <summary>
    /// Blend states, with the one sprites are drawn with.
    /// </summary>
    public class BlendStatesManager : StatesManager<BlendDescription, BlendState>
    {
        public BlendStatesManager(IGraphicsDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Blending of premultiplied colors, which the engine's shaders write:
        /// source + destination * (1 - source alpha).
        /// </summary>
        public BlendState AlphaBlend
        {
            get
            {
                return GetResource(new BlendDescription
                {
                    Enable = true,
                    BlendFunction = BlendFunction.Add,
                    SourceBlendFactor = BlendFactor.One,
                    DestinationBlendFactor = BlendFactor.InverseSourceAlpha,
                    WriteColorMask = ColorWriteMask.All
                });
            }
        }
    }
}
