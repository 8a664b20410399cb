namespace Evtero.Zip
{
	/// <summary>
	/// Represents ZIP file supported compression methods.
	/// </summary>
	public enum CompressionMethod
	{
		/// <summary>
		/// No compression, entry is stored in the output file.
		/// </summary>
		Store = 0,
		/// <summary>
		/// The entry is shrunk.
		/// </summary>
		Shrunk = 1,
		/// <summary>
		/// The entry is reduced with factor 1.
		/// </summary>
		ReduceFactor1 = 2,
		/// <summary>
		/// The entry is reduced with factor 2.
		/// </summary>
		ReduceFactor2 = 3,
		/// <summary>
		/// The entry is reduced with factor 3.
		/// </summary>
		ReduceFactor3 = 4,
		/// <summary>
		/// The entry is reduced with factor 4.
		/// </summary>
		ReduceFactor4 = 5,
		/// <summary>
		/// This methos is not supported.
		/// </summary>
		Implode = 6,
		/// <summary>
		/// Entry is deflated with standard deflate method.
		/// </summary>
		Deflate = 8,
		/// <summary>
		/// Entry is deflated with extended deflate method.
		/// </summary>
		Deflate64 = 9
	}
}
