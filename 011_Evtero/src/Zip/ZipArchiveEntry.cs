namespace Evtero.Zip {
	/// <summary>
	/// An entry of a ZIP archive, as its central directory record describes it.
	/// </summary>
	public class ZipArchiveEntry {
		internal ZipArchiveEntry(string name, CompressionMethod compressionMethod, long compressedSize, long localHeaderOffset) {
			Name = name;
			CompressionMethod = compressionMethod;
			CompressedSize = compressedSize;
			LocalHeaderOffset = localHeaderOffset;
		}

		/// <summary>
		/// Gets the full path of the entry inside the archive, with "/" between the folders.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Gets whether the entry is a directory; ZIP names a directory with a trailing "/".
		/// </summary>
		public bool IsDirectory {
			get {
				return Name.EndsWith("/");
			}
		}

		/// <summary>
		/// Gets the method the entry data is encoded with.
		/// </summary>
		public CompressionMethod CompressionMethod { get; private set; }

		/// <summary>
		/// Gets the length of the entry data as stored in the archive.
		/// </summary>
		public long CompressedSize { get; private set; }

		/// <summary>
		/// Gets the offset of the entry's local file header from the archive start.
		/// </summary>
		public long LocalHeaderOffset { get; private set; }
	}
}
