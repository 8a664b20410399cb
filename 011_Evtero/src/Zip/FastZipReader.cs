using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace Evtero.Zip {
	/// <summary>
	/// Reads the whole central directory in one go and parses it from memory; an entry's data is
	/// read in one go too, so the archive stream is only held while bytes are copied out of it.
	/// </summary>
	internal class FastZipReader : AbstractZipReader {
		const int EndOfCentralDirectorySignature = 0x06054b50;
		const int EndOfCentralDirectorySize = 22;
		const int CentralDirectorySignature = 0x02014b50;
		const int CentralDirectoryBaseSize = 46;

		public FastZipReader(Stream input) : base(input) {
		}

		public override ZipArchiveEntry[] ReadEntries() {
			// The end record closes the archive, followed only by a comment of at most 65535 bytes.
			long tailLength = Math.Min(Input.Length, EndOfCentralDirectorySize + ushort.MaxValue);
			byte[] tail = Read(Input.Length - tailLength, (int)tailLength);
			int end = tail.Length - EndOfCentralDirectorySize;
			while(end >= 0 && BinaryPrimitives.ReadInt32LittleEndian(tail.AsSpan(end)) != EndOfCentralDirectorySignature) {
				--end;
			}
			if(end < 0) {
				throw new InvalidDataException("The stream does not hold a ZIP archive.");
			}
			int count = BinaryPrimitives.ReadUInt16LittleEndian(tail.AsSpan(end + 10));
			int directorySize = (int)BinaryPrimitives.ReadUInt32LittleEndian(tail.AsSpan(end + 12));
			long directoryOffset = BinaryPrimitives.ReadUInt32LittleEndian(tail.AsSpan(end + 16));

			byte[] directory = Read(directoryOffset, directorySize);
			var entries = new ZipArchiveEntry[count];
			int pos = 0;
			for(int i = 0; i < count; ++i) {
				var record = directory.AsSpan(pos);
				if(BinaryPrimitives.ReadInt32LittleEndian(record) != CentralDirectorySignature) {
					throw new InvalidDataException("The ZIP central directory is damaged.");
				}
				var method = (CompressionMethod)BinaryPrimitives.ReadUInt16LittleEndian(record.Slice(10));
				long compressedSize = BinaryPrimitives.ReadUInt32LittleEndian(record.Slice(20));
				int nameLength = BinaryPrimitives.ReadUInt16LittleEndian(record.Slice(28));
				int extraLength = BinaryPrimitives.ReadUInt16LittleEndian(record.Slice(30));
				int commentLength = BinaryPrimitives.ReadUInt16LittleEndian(record.Slice(32));
				long headerOffset = BinaryPrimitives.ReadUInt32LittleEndian(record.Slice(42));
				// Names are read as UTF-8 whether or not flag bit 11 says so; ASCII names read the same.
				string name = Encoding.UTF8.GetString(record.Slice(CentralDirectoryBaseSize, nameLength));
				entries[i] = new ZipArchiveEntry(name, method, compressedSize, headerOffset);
				pos += CentralDirectoryBaseSize + nameLength + extraLength + commentLength;
			}
			return entries;
		}

		public override Stream OpenEncodedStream(ZipArchiveEntry entry) {
			var header = ReadLocalFileHeader(entry.LocalHeaderOffset);
			if(header.ReadedSignature != LocalFileHeader.Signature) {
				throw new InvalidDataException(string.Format("The ZIP local header of {0} is damaged.", entry.Name));
			}
			// The sizes come from the central directory: the local header holds zeros when a data
			// descriptor follows the data, and its extra field may differ (zipalign pads it).
			byte[] data = Read(entry.LocalHeaderOffset + header.SizeOf, (int)entry.CompressedSize);
			return new MemoryStream(data, false);
		}

		LocalFileHeader ReadLocalFileHeader(long offset) {
			var bytes = Read(offset, LocalFileHeader.BaseSize).AsSpan();
			return new LocalFileHeader {
				ReadedSignature = BinaryPrimitives.ReadInt32LittleEndian(bytes),
				VersionNeeded = BinaryPrimitives.ReadUInt16LittleEndian(bytes.Slice(4)),
				Flag = BinaryPrimitives.ReadUInt16LittleEndian(bytes.Slice(6)),
				CompressionMethod = (CompressionMethod)BinaryPrimitives.ReadUInt16LittleEndian(bytes.Slice(8)),
				DosTime = BinaryPrimitives.ReadInt32LittleEndian(bytes.Slice(10)),
				Crc = BinaryPrimitives.ReadInt32LittleEndian(bytes.Slice(14)),
				CompressedSize = BinaryPrimitives.ReadInt32LittleEndian(bytes.Slice(18)),
				UncompressedSize = BinaryPrimitives.ReadInt32LittleEndian(bytes.Slice(22)),
				FileNameLength = BinaryPrimitives.ReadUInt16LittleEndian(bytes.Slice(26)),
				ExtraFieldLength = BinaryPrimitives.ReadUInt16LittleEndian(bytes.Slice(28))
			};
		}

		byte[] Read(long offset, int count) {
			var buffer = new byte[count];
			// Entries may be opened from several threads; seek and read must not interleave.
			lock(Input) {
				Input.Seek(offset, SeekOrigin.Begin);
				Input.ReadExactly(buffer, 0, count);
			}
			return buffer;
		}
	}
}
