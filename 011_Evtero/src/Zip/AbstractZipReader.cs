using System.IO;

namespace Evtero.Zip {
	/// <summary>
	/// Reads the structure of a ZIP archive from its stream: the list of entries and the data of
	/// each, still encoded. Decoding is the strategy's part.
	/// </summary>
	public abstract class AbstractZipReader {
		protected AbstractZipReader(Stream input) {
			Input = input;
		}

		/// <summary>
		/// Gets the archive stream; it must support reading and seeking.
		/// </summary>
		protected Stream Input { get; private set; }

		/// <summary>
		/// Reads the entries listed in the archive's central directory.
		/// </summary>
		/// <exception cref="InvalidDataException">The stream does not hold a ZIP archive.</exception>
		public abstract ZipArchiveEntry[] ReadEntries();

		/// <summary>
		/// Opens the data of the specified entry as stored in the archive, that is still encoded with
		/// the entry's compression method.
		/// </summary>
		/// <param name="entry">An entry this reader returned.</param>
		public abstract Stream OpenEncodedStream(ZipArchiveEntry entry);
	}
}
