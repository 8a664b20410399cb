/*
 * Holds the fields of one ZIP local file header, with the standard local header signature and the
 * 30-byte fixed part exposed as static values.
 */
namespace Evtero.Zip {
	internal class LocalFileHeader {
		public static int Signature {
			get {
				return 0x04034b50;
			}
		}

		public static int BaseSize {
			get {
				return 30;
			}
		}

		public int ReadedSignature { get; set; }
		public int VersionNeeded{ get; set; }
		public int Flag { get; set; }
		public CompressionMethod CompressionMethod { get; set; }
		public int DosTime { get; set; }
		public int Crc { get; set; }
		public int CompressedSize { get; set; }
		public int UncompressedSize { get; set; }
		public int FileNameLength { get; set; }
		public int ExtraFieldLength{ get; set; }
		public string FileName { get; set; }
		public byte[] ExtraField { get; set; }

		/// <summary>
		/// Total header length in bytes, e.g. a file name length of 8 and an extra field length of
		/// 4 give 30 + 8 + 4 = 42.
		/// </summary>
		public int SizeOf {
			get {
				return BaseSize + FileNameLength + ExtraFieldLength;
			}
		}
	}
}
