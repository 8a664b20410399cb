namespace Evtero.Graphics
{
	/// <summary>
	/// A shader program made by a device for one set of ProgramDefines.
	/// </summary>
	public abstract class AbstractProgram : GraphicsResource, IProgram
	{
		protected AbstractProgram(IGraphicsDevice device)
			:base(device)
		{
		}

		/// <summary>
		/// The defines a program needs to draw vertex-colored geometry with this texture: Coloring
		/// always, Texturing with any texture, AlphaTexture for one that holds only alpha, and
		/// PremultAlpha for one whose colors are premultiplied.
		/// </summary>
		public static ProgramDefines GetTextureDefines(Texture texture)
		{
			ProgramDefines defines = ProgramDefines.Coloring;
			if (texture != null)
			{
				defines |= ProgramDefines.Texturing;
				if (texture.Format == SurfaceFormat.Alpha)
					defines |= ProgramDefines.AlphaTexture;
				if (texture.PremultipliedAlpha)
					defines |= ProgramDefines.PremultAlpha;
			}
			return defines;
		}
	}
}
