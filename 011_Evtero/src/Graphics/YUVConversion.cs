namespace Evtero.Graphics
{
    /// <summary>
    /// Draws a YUV picture in colour: the Y plane is the texture drawn (unit 0), U and V (and the
    /// alpha plane, when there is one) go to their own units, U and V read at texture coordinates
    /// scaled by UVTexCoordScale.
    /// </summary>
    public class YUVConversion : Effect, IYUVConversion
    {
        public YUVConversion(RenderSupport renderSupport)
            : base(renderSupport, typeof(IYUVConversion))
        {
            UVTexCoordScale = new Vector2D(1, 1);
        }

        public Texture2D U { get; set; }

        public Texture2D V { get; set; }

        public Texture2D A { get; set; }

        public Vector2D UVTexCoordScale { get; set; }

        public override void Begin()
        {
            ProgramDefines defines = ProgramDefines.Coloring | ProgramDefines.YuvTexturing;
            if (A != null)
                defines |= ProgramDefines.YuvAlpha;
            IDefaultProgram program = GetProgram<IDefaultProgram>((ulong)defines);
            Device.Program = program;
            Device.Textures[ProgramSamplers.USampler] = U;
            Device.Textures[ProgramSamplers.VSampler] = V;
            Device.Textures[ProgramSamplers.ASampler] = A;
            program.TexFixVector = UVTexCoordScale;
        }

        public override void End()
        {
            Device.Textures[ProgramSamplers.USampler] = null;
            Device.Textures[ProgramSamplers.VSampler] = null;
            Device.Textures[ProgramSamplers.ASampler] = null;
            Device.Program = null;
        }
    }
}
