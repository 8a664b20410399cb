namespace Evtero.Graphics
{
    /// <summary>
    /// How a texture is filtered and what lies outside its 0..1 coordinates.
    /// </summary>
    public struct SamplerDescription : IGraphicsResourceDescription
    {
        public TextureFilter MinFilter;
        public TextureFilter MagFilter;
        public TextureAddressMode AddressModeU;
        public TextureAddressMode AddressModeV;

        public static SamplerDescription LinearClamp
        {
            get
            {
                return new SamplerDescription
                {
                    MinFilter = TextureFilter.Linear,
                    MagFilter = TextureFilter.Linear,
                    AddressModeU = TextureAddressMode.Clamp,
                    AddressModeV = TextureAddressMode.Clamp
                };
            }
        }
    }
}
