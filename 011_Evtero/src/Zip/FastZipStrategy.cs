using System;
using System.IO;
using System.IO.Compression;

namespace Evtero.Zip {
	/// <summary>
	/// Reads archives with <see cref="FastZipReader"/> and inflates deflated entries with the
	/// runtime's <see cref="DeflateStream"/>. Stored and deflated entries are the ones it decodes.
	/// </summary>
	public class FastZipStrategy : IZipStrategy {
		static readonly IZipEntryTest entryTest = new DecodableEntryTest();

		public AbstractZipReader GetZipReader(Stream input) {
			return new FastZipReader(input);
		}

		public Stream GetDecodedStream(Stream input, CompressionMethod method) {
			switch(method) {
			case CompressionMethod.Store:
				return input;
			case CompressionMethod.Deflate:
				return new DeflateStream(input, CompressionMode.Decompress);
			default:
				throw new NotSupportedException(string.Format("ZIP compression method {0} is not supported.", method));
			}
		}

		public IZipEntryTest GetEntryTest() {
			return entryTest;
		}

		/// <summary>
		/// Passes the entries this strategy can decode.
		/// </summary>
		sealed class DecodableEntryTest : IZipEntryTest {
			public bool CheckEntry(ZipArchiveEntry entry) {
				return entry.CompressionMethod == CompressionMethod.Store || entry.CompressionMethod == CompressionMethod.Deflate;
			}
		}
	}
}
