namespace Evtero.Graphics
{
    /// <summary>
    /// Stencil test settings: a pixel passes when (ReferenceValue &amp; Mask) Function
    /// (stencil &amp; Mask) holds; Fail, ZFail and ZPass say what happens to the stencil value,
    /// writing only the bits in WriteMask.
    /// </summary>
    public struct StencilDescription : IGraphicsResourceDescription
    {
        public bool Enable;
        public CompareFunction Function;
        public int ReferenceValue;
        public uint Mask;
        public uint WriteMask;
        public StencilOperation Fail;
        public StencilOperation ZFail;
        public StencilOperation ZPass;

        /// <summary>
        /// Stencil test off; the other values pass everything and change nothing.
        /// </summary>
        public static StencilDescription Disabled
        {
            get
            {
                return new StencilDescription
                {
                    Enable = false,
                    Function = CompareFunction.Always,
                    ReferenceValue = 0,
                    Mask = 0xffffffff,
                    WriteMask = 0xffffffff,
                    Fail = StencilOperation.Keep,
                    ZFail = StencilOperation.Keep,
                    ZPass = StencilOperation.Keep
                };
            }
        }
    }
}
