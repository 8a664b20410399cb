namespace Evtero.Graphics
{
	/// <summary>
	/// Flash's contrast: colors are scaled about mid gray, c' = (c - 0.5) * contrast + 0.5.
	/// </summary>
	public static class Contrast
	{
		/// <summary>
		/// The offset that goes with scaling by contrast: 0.5 * (1 - contrast), so 1 gives 0
		/// and 0 gives mid gray.
		/// </summary>
		public static float FlashMiddlePoint(float contrast)
		{
			return 0.5f * (1f - contrast);
		}
	}
}
