/*
 * Mirrors a PVR header as thirteen packed 32-bit fields, 52 bytes in file order; changing the
 * field order would misalign reads.
 */
using System.Runtime.InteropServices;

namespace Evtero.Graphics
{
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct PVRHeader
    {
		public uint version;
		public uint flags;
		public uint pixels_format;
		public uint pixels_format2;
		
		public uint colorspace;
		public uint channel_type;
		public uint height;
		public uint width;
		public uint depth;
		public uint num_surfaces;
		public uint num_faces;
		public uint mitmap_count;
		public uint metadata_size;
    }
}
