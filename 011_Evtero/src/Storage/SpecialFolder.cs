namespace Evtero.Storage
{
	/// <summary>
	/// Specifies a special purpose folder.
	/// </summary>
	public enum SpecialFolder
	{
		/// <summary>
		/// The folder for storing the application assets and resources.
		/// </summary>
		Asset,
		/// <summary>
		/// The folder for storing the application font data.
		/// </summary>
		Fonts
	}
}
