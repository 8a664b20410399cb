namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents size mode.
	/// </summary>
	public enum SizeMode
	{
		/// <summary>
		/// Keeps the specified size.
		/// </summary>
		Keep,
		/// <summary>
		/// Represents the size that fits the underlying widget data.
		/// </summary>
		Fit
	}
}
