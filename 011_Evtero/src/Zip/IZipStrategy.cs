using System.IO;

namespace Evtero.Zip
{
	/// <summary>
	/// Provides the default strategy for dealing with a platform-specific encoded
	/// data. This strategy interface is supposed to be implemented differently
	/// for every supported application platform.
	/// </summary>
	public interface IZipStrategy
	{
		/// <summary>
		/// Gets a <see cref="AbstractZipReader"/> objects which is a reader object over an archive
		/// given by the <paramref name="input"/> stream object.
		/// </summary>
		/// <param name="input">Archive stream object.</param>
		AbstractZipReader GetZipReader(Stream input);

		/// <summary>
		/// Gets a <see cref="Stream"/> object which is a decoded
		/// data stream by the specified encoding method.
		/// </summary>
		/// <param name="input">Encoded data stream.</param>
		/// <param name="method">Compression method to use.</param>
		Stream GetDecodedStream(Stream input, CompressionMethod method);

		/// <summary>
		/// Gets an entry test method that is applicable to the platform.
		/// </summary>
		IZipEntryTest GetEntryTest();
	}
}
