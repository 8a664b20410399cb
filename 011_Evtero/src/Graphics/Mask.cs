namespace Evtero.Graphics
{
    /// <summary>
    /// Draws through a mask: the alpha of the mask texture's SourceFrame, spread over a rectangle
    /// of Size placed by Position, Origin and Transform as a sprite is, multiplies the alpha drawn
    /// (Invert uses one minus it). Outside the rectangle the texture's edge repeats.
    /// </summary>
    public class Mask : Effect, IMask
    {
        public Mask(RenderSupport renderSupport)
            : base(renderSupport, typeof(IMask))
        {
            Transform = Matrix2D.Identity;
        }

        public bool Invert { get; set; }

        public Texture2D Texture { get; set; }

        public Vector2D Position { get; set; }

        public Vector2D Origin { get; set; }

        public Matrix2D Transform { get; set; }

        public Size Size { get; set; }

        public Rectangle SourceFrame { get; set; }

        public override void Begin()
        {
            ProgramDefines defines = AbstractProgram.GetTextureDefines(Device.Textures[ProgramSamplers.Texture1Sampler]);
            defines |= Invert ? ProgramDefines.Mask | ProgramDefines.MaskInvert : ProgramDefines.Mask;
            IDefaultProgram program = GetProgram<IDefaultProgram>((ulong)defines);
            Device.Program = program;
            Device.Textures[ProgramSamplers.MaskSampler] = Texture;

            Rectangle source = SourceFrame;
            if (source.Width == 0 || source.Height == 0)
                source = new Rectangle(0, 0, Texture.Width, Texture.Height);
            Size size = Size.IsZero ? source.Size : Size;
            // A drawn point goes into the mask's own space, then into the texture.
            program.MaskParameters = new MaskParameters
            {
                MaskPosition = Position,
                MaskOrigin = Origin,
                MaskMatrix = Transform.Invert(),
                MaskTexCoord = new Vector2D(source.X / (float)Texture.Width, source.Y / (float)Texture.Height),
                MaskTexCoordScale = new Vector2D(source.Width / ((float)size.Width * Texture.Width),
                    source.Height / ((float)size.Height * Texture.Height))
            };
        }

        public override void End()
        {
            Device.Textures[ProgramSamplers.MaskSampler] = null;
            Device.Program = null;
        }
    }
}
