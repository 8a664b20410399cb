/*
 * Helpers shared by IMultiTexture effects that turn the second, third and fourth texture settings
 * into shader define flags and device texture bindings. MultitexturingDefines produces the flags.
 * SetMultitextureUnits reads the same flags to bind textures to units 5, 6 and 7.
 * ClearMultitextureUnits unbinds them again. The flags must be computed first, because binding
 * depends on them.
 */
namespace Evtero.Graphics
{
    static class MultiTextureExt
    {
        /// <summary>
        /// Returns only the added flags, not merged with currDefines, and the caller ORs them in.
        /// Example: Texturing set, SecondTexture with Add, ThirdTexture null, FourthTexture with
        /// Modulate gives Texturing2 | Color1Add | Texturing4 | Color3Modulate. Without Texturing
        /// in currDefines the result is None.
        /// </summary>
        public static ProgramDefines MultitexturingDefines(this IMultiTexture effect, ProgramDefines currDefines)
        {
            var def = ProgramDefines.None;

            if ((currDefines & ProgramDefines.Texturing) != 0)
            {
                if (effect.SecondTexture != null)
                {
                    def |= ProgramDefines.Texturing2;

                    // A function other than Modulate or Add adds no blend flag, but Texturing2 is
                    // still set.
                    switch (effect.SecondTextureFunction)
                    {
                        case TextureFunction.Modulate:
                            def |= ProgramDefines.Color1Modulate;
                            break;
                        case TextureFunction.Add:
                            def |= ProgramDefines.Color1Add;
                            break;
                    }
                }

                if (effect.ThirdTexture != null)
                {
                    def |= ProgramDefines.Texturing3;
                    switch (effect.ThirdTextureFunction)
                    {
                        case TextureFunction.Modulate:
                            def |= ProgramDefines.Color2Modulate;
                            break;
                        case TextureFunction.Add:
                            def |= ProgramDefines.Color2Add;
                            break;
                    }
                }

                if (effect.FourthTexture != null)
                {
                    def |= ProgramDefines.Texturing4;
                    switch (effect.FourthTextureFunction)
                    {
                        case TextureFunction.Modulate:
                            def |= ProgramDefines.Color3Modulate;
                            break;
                        case TextureFunction.Add:
                            def |= ProgramDefines.Color3Add;
                            break;
                    }
                }
            }

            return def;
        }

        /// <summary>
        /// Units whose flag is absent from def are left untouched, so they keep whatever texture
        /// they held before.
        /// </summary>
        public static void SetMultitextureUnits(this IMultiTexture effect, ProgramDefines def, IGraphicsDevice device)
        {
            if ((def & ProgramDefines.Texturing2) != 0)
            {
                device.Textures[5] = effect.SecondTexture;
            }
            if ((def & ProgramDefines.Texturing3) != 0)
            {
                device.Textures[6] = effect.ThirdTexture;
            }
            if ((def & ProgramDefines.Texturing4) != 0)
            {
                device.Textures[7] = effect.FourthTexture;
            }
        }

        /// <summary>
        /// Nulls all three units unconditionally and needs no effect instance.
        /// </summary>
        public static void ClearMultitextureUnits(IGraphicsDevice device)
        {
            device.Textures[5] = null;
            device.Textures[6] = null;
            device.Textures[7] = null;
        }
    }
}
