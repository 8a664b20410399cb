using Evtero.Storage;

namespace Evtero.Zip
{
	/// <summary>
	/// Declares a virtual method that performs the specific entry test.
	/// </summary>
	public interface IZipEntryTest
	{
		/// <summary>
		/// Performs the entry test and returns the result.
		/// </summary>
		/// <param name="entry">An instance of the <see cref="ZipArchiveEntry"/> class.</param>
		bool CheckEntry(ZipArchiveEntry entry);
	}
}
