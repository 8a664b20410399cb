using System;
using System.Runtime.InteropServices;
using Evtero.Graphics;
using Evtero.Internal.NativeBindings.FreeType;

namespace Evtero.FreeType
{
	/// <summary>
	/// Represents a resource which is loaded with FreeType.
	/// </summary>
	public sealed class FreeTypeResource : TTFResource
	{
		private byte[] fontData;
		private GCHandle dataHandle;
		private IntPtr freeTypeLib;

		public FreeTypeResource(byte[] fontData)
		{
			// Each resource owns its own FreeType library instance; every font created from it
			// shares that instance and must not outlive it.
			FT.FT_Init_FreeType(out freeTypeLib);
			this.fontData = fontData;
			// Pinned for the resource's lifetime because FreeType reads memory faces in place
			// rather than copying them.
			dataHandle = GCHandle.Alloc(this.fontData, GCHandleType.Pinned);
		}

		/// <summary>
		/// Gets an instance of the loaded resource
		/// </summary>
		/// <returns>A valid instance</returns>
		public override ITTFFont GetInstance()
		{
			// Each call opens a new face on the same pinned data; callers dispose each instance.
			return new FreeTypeFont(freeTypeLib, dataHandle.AddrOfPinnedObject(), fontData.Length);
		}

		/// <summary>
		/// Disposes of instance resources
		/// </summary>
		/// <param name="disposing">True for managed disposal; false otherwise</param>
		protected override void Dispose (bool disposing)
		{
			if (!IsDisposed) {
				if (disposing) {
					dataHandle.Free();
				}
				FT.FT_Done_FreeType(freeTypeLib);
				base.Dispose(disposing);
			}
		}
	}
}
