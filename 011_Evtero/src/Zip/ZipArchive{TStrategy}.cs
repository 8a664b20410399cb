using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Evtero.Zip {
	/// <summary>
	/// Read-only ZIP archive over a readable and seekable stream. The strategy reads the archive,
	/// chooses the entries it can decode and decodes them.
	/// </summary>
	public class ZipArchive<TStrategy> : IEnumerable<ZipArchiveEntry>, IDisposable where TStrategy : IZipStrategy, new() {
		readonly TStrategy strategy = new TStrategy();
		readonly AbstractZipReader reader;
		readonly List<ZipArchiveEntry> entries = new List<ZipArchiveEntry>();
		readonly Dictionary<string, ZipArchiveEntry> entriesByName;
		readonly bool leaveOpen;
		Stream input;

		public ZipArchive(Stream input, bool caseSensitive, bool leaveOpen) {
			this.input = input;
			this.leaveOpen = leaveOpen;
			entriesByName = new Dictionary<string, ZipArchiveEntry>(caseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase);
			reader = strategy.GetZipReader(input);
			var test = strategy.GetEntryTest();
			foreach(var entry in reader.ReadEntries()) {
				// Entries the strategy cannot decode are left out, and so is a second entry of one name.
				if(test.CheckEntry(entry) && entriesByName.TryAdd(entry.Name, entry)) {
					entries.Add(entry);
				}
			}
		}

		/// <summary>
		/// Gets the number of entries, the same as enumeration yields.
		/// </summary>
		public int Count {
			get {
				return entries.Count;
			}
		}

		/// <summary>
		/// Opens the decoded data of the named entry, or returns null when there is no such entry.
		/// </summary>
		/// <param name="name">Full path of the entry inside the archive.</param>
		public Stream OpenStream(string name) {
			ZipArchiveEntry entry;
			if(!entriesByName.TryGetValue(name, out entry)) {
				return null;
			}
			return strategy.GetDecodedStream(reader.OpenEncodedStream(entry), entry.CompressionMethod);
		}

		/// <summary>
		/// Determines whether the archive holds an entry of the specified name.
		/// </summary>
		public bool ContainsEntry(string name) {
			return entriesByName.ContainsKey(name);
		}

		public IEnumerator<ZipArchiveEntry> GetEnumerator() {
			return entries.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		/// <summary>
		/// Closes the archive stream unless the archive was made to leave it open.
		/// </summary>
		public void Dispose() {
			if(input != null) {
				if(!leaveOpen) {
					input.Dispose();
				}
				input = null;
			}
		}
	}
}
