namespace Evtero.Graphics
{
	/// <summary>
	/// Texture combine function for multi-pass rendering.
	/// </summary>
	public enum TextureFunction
	{
		/// <summary>
		/// Keep leaves the earlier result unchanged.
		/// </summary>
		Add,
		Modulate,
		Blend,
		Replace,
		Keep
	}
}
