namespace Evtero.Graphics
{
    /// <summary>
    /// A texture that limits where a drawable shows; Invert flips which part shows.
    /// </summary>
    public interface IMask
    {
        bool Invert { get; set; }
		Texture2D Texture { get; set; }
		// mask position
		Vector2D Position { get; set; }
		// mask origin
		Vector2D Origin { get; set; }
		// mask transformation matrix
		Matrix2D Transform { get; set; }

		// rectangle in texture clamped by source frame
		Size Size { get; set; }
		Rectangle SourceFrame { get; set; }
    }
}
