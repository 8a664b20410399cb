/*
 * Binds the generic ZipArchive base to FastZipStrategy, passing the stream and both flags straight
 * through.
 */
using System.IO;

namespace Evtero.Zip {
	public class ZipArchive : ZipArchive<FastZipStrategy> {
		public ZipArchive(Stream input, bool caseSensitive = true, bool leaveOpen = false) : base(input, caseSensitive, leaveOpen) {
		}
	}
}
