namespace Evtero.Zlib
{
	/// <summary>
	/// Represents zlib compression levels.
	/// </summary>
	public enum CompressionLevel
	{
		/// <summary>
		/// No compression.
		/// </summary>
		NoCompression = 0,

		/// <summary>
		/// Best compression speed.
		/// </summary>
		BestSpeed = 1,

		/// <summary>
		/// Best compression.
		/// </summary>
		BestCopmpression = 9,

		/// <summary>
		/// Default compression.
		/// </summary>
		Default = 5,

		/// <summary>
		/// Compression level 0.
		/// </summary>
		Level0 = 0,

		/// <summary>
		/// Compression level 1.
		/// </summary>
		Level1 = 1,

		/// <summary>
		/// Compression level 2.
		/// </summary>
		Level2 = 2,

		/// <summary>
		/// Compression level 3.
		/// </summary>
		Level3 = 3,

		/// <summary>
		/// Compression level 4.
		/// </summary>
		Level4 = 4,

		/// <summary>
		/// Compression level 5.
		/// </summary>
		Level5 = 5,

		/// <summary>
		/// Compression level 6.
		/// </summary>
		Level6 = 6,

		/// <summary>
		/// Compression level 7.
		/// </summary>
		Level7 = 7,

		/// <summary>
		/// Compression level 8.
		/// </summary>
		Level8 = 8,

		/// <summary>
		/// Compression level 9.
		/// </summary>
		Level9 = 9
	}
}
