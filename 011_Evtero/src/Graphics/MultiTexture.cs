/*
 * Effect that layers up to three extra textures over the texture bound to unit 0. Begin builds a
 * define mask from unit 0 plus the multitexturing flags, fetches the shader program for that mask,
 * binds it, then binds the extra textures to units 5 to 7 using the same mask. End unbinds the
 * program and clears those units. Equals treats two instances as equal when all six settings
 * match.
 */
namespace Evtero.Graphics
{
    public class MultiTexture : Effect, IMultiTexture
    {
        public MultiTexture(RenderSupport renderSupport)
            : base(renderSupport, typeof(IMultiTexture))
        {
            // All three blend functions start as Modulate, so setting only a texture gives
            // modulated blending.
            SecondTextureFunction = TextureFunction.Modulate;
            ThirdTextureFunction = TextureFunction.Modulate;
            FourthTextureFunction = TextureFunction.Modulate;
        }

        public TextureFunction SecondTextureFunction { get; set; }

        public TextureFunction ThirdTextureFunction { get; set; }

        public TextureFunction FourthTextureFunction { get; set; }

        public Texture2D SecondTexture { get; set; }

        public Texture2D ThirdTexture { get; set; }

        public Texture2D FourthTexture { get; set; }

        public override void Begin()
        {
            ProgramDefines defines = AbstractProgram.GetTextureDefines(Device.Textures[0]);
            // MultitexturingDefines returns None unless the unit-0 mask already contains
            // Texturing, so the extra textures are ignored when that flag is absent.
            defines |= this.MultitexturingDefines(defines);

            IDefaultProgram program = this.GetProgram<IDefaultProgram>((ulong)defines);

            Device.Program = program;
            // Must run after the mask is final, because only units whose TexturingN flag is in the
            // mask get a texture.
            this.SetMultitextureUnits(defines, Device);
        }

        public override void End()
        {
            Device.Program = null;
            // Clears units 5, 6 and 7 whether or not Begin bound them.
            MultiTextureExt.ClearMultitextureUnits(Device);
        }

        public override bool Equals(Effect other)
        {
            MultiTexture multiTextEffect = other as MultiTexture;

            if (multiTextEffect == null)
                return false;

            // Textures are compared with ==, so two effects match only when they hold the same
            // texture objects.
            return SecondTextureFunction == multiTextEffect.SecondTextureFunction
                && ThirdTextureFunction == multiTextEffect.ThirdTextureFunction
                && FourthTextureFunction == multiTextEffect.FourthTextureFunction
                && SecondTexture == multiTextEffect.SecondTexture
                && ThirdTexture == multiTextEffect.ThirdTexture
                && FourthTexture == multiTextEffect.FourthTexture;
        }
    }
}
