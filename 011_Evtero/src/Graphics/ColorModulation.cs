namespace Evtero.Graphics
{
    /// <summary>
    /// Combines the texture with the color drawn through its TextureFunction: Modulate (the
    /// default, and what Keep gets, the shader having no other) multiplies them, Add adds the
    /// color, Blend mixes the color in by its alpha, Replace draws the color in the texture's shape.
    /// </summary>
    public class ColorModulation : Effect, IColorModulation
    {
        public ColorModulation(RenderSupport renderSupport)
            : base(renderSupport, typeof(IColorModulation))
        {
            TextureFunction = TextureFunction.Modulate;
        }

        public TextureFunction TextureFunction { get; set; }

        public override void Begin()
        {
            ProgramDefines defines = AbstractProgram.GetTextureDefines(Device.Textures[ProgramSamplers.Texture1Sampler]);
            switch (TextureFunction)
            {
                case TextureFunction.Add:
                    defines |= ProgramDefines.ColorAdd;
                    break;
                case TextureFunction.Blend:
                    defines |= ProgramDefines.ColorBlend;
                    break;
                case TextureFunction.Replace:
                    defines |= ProgramDefines.ColorReplace;
                    break;
                default:
                    defines |= ProgramDefines.ColorModulate;
                    break;
            }
            Device.Program = GetProgram<IDefaultProgram>((ulong)defines);
        }

        public override void End()
        {
            Device.Program = null;
        }
    }
}
