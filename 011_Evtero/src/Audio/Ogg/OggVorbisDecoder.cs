/*
 * Decodes an Ogg Vorbis stream through native callbacks that read, tell and seek on a managed
 * Stream. The constructor registers the stream in a static key map and opens the native file with
 * that key. The static callbacks then look the stream up by key whenever native code needs data.
 * Read fills a caller's byte array with decoded PCM, and Dispose clears the native state, drops
 * the key and frees the unmanaged block.
 */
using Evtero.Internal.NativeBindings.Ogg;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

namespace Evtero.Audio.Ogg {
	public class OggVorbisDecoder : IAudioDecoder, IDisposable {
		/// <summary>
		/// Unmanaged block sized for NativeOggVorbisFile; allocated in the constructor and freed
		/// only in Dispose(bool).
		/// </summary>
		IntPtr vorbisFile;
		NativeVorbisInfo info;
		/// <summary>
		/// Length in bytes, not samples.
		/// </summary>
		long pcmLength;
		double duration;

		public long PcmLength {
			get {
				return pcmLength;
			}
		}

		public int Channels {
			get {
				return info.Channels;
			}
		}

		public int Rate {
			get {
				return info.Rate;
			}
		}

		public int BitsPerSample {
			get {
				return 16;
			}
		}

		public double Duration {
			get {
				return duration;
			}
		}

		/// <summary>
		/// Sets the static field as well as returning it, and the delegates stay referenced for the
		/// life of the type.
		/// </summary>
		static NativeCallbacks CreateCallBacks ()
		{
			callbacks = new NativeCallbacks ();
			callbacks.ReadFunction = RawStreamRead;
			callbacks.TellFunction = RawStreamTell;
			callbacks.SeekFunction = RawStreamSeek;
			return callbacks;
		}

		public OggVorbisDecoder(Stream stream)
		{
			vorbisFile = Marshal.AllocHGlobal (Marshal.SizeOf (typeof(NativeOggVorbisFile)));

			// Native code gets only this key, never the stream; the key stays mapped until
			// Dispose or the finalizer removes it.
			ownStreamKey = map.AllocKey (stream);
			int err;
			if ((err = OggVorbisFile.NativeOpenCallbacks (ownStreamKey, vorbisFile, IntPtr.Zero, 0, callbacks)) != 0)
				throw new Exception (string.Format ("OggLib error {0}", err));

			var infoPtr = OggVorbisFile.NativeGetInfo (vorbisFile, -1);
			this.info = (NativeVorbisInfo)Marshal.PtrToStructure (infoPtr, typeof (NativeVorbisInfo));
			// The length is scaled by sizeof(short) and the channel count, so 44100 per channel in
			// stereo gives 44100 × 2 × 2 = 176400 bytes.
			pcmLength = OggVorbisFile.NativeGetLength (vorbisFile, -1) * sizeof(short) * info.Channels;
			duration = OggVorbisFile.NativeGetDuration (vorbisFile, -1);
		}

		#region Callbacks
		static NativeCallbacks callbacks = CreateCallBacks ();
		static KeyInstanceMap<Stream> map = new KeyInstanceMap<System.IO.Stream> ();

		internal static UInt32 RawStreamRead (IntPtr ptr, UInt32 size, UInt32 nmemb, UInt32 streamKey)
		{
			// The byte request is size × nmemb; the reply is the count the stream actually gave,
			// and 0 means end of stream.
			var length = size * nmemb;
			var buf = new byte[length];
			var stream =  map.GetInstance (streamKey);
			int count = stream.Read (buf, 0, (int)length);
			Marshal.Copy (buf, 0, ptr, count);
			return (uint)count;
		}

		internal static int RawStreamTell (UInt32 streamKey)
		{
			var stream = map.GetInstance (streamKey);
			return (int)stream.Position;
		}

		internal static int RawStreamSeek (UInt32 streamKey, Int64 offset, NativeSeekMode whence)
		{
			var stream = map.GetInstance (streamKey);

			if (!stream.CanSeek)
				return -1;

			SeekOrigin mode;
			switch (whence) {
			case NativeSeekMode.Cur:
				mode = SeekOrigin.Current;
				break;
			case NativeSeekMode.End:
				mode = SeekOrigin.End;
				break;
			case NativeSeekMode.Set:
				mode = SeekOrigin.Begin;
				break;
			default:
				// Any other mode is cast to SeekOrigin by its numeric value.
				mode = (SeekOrigin)whence; // try to get SeekOrigin with same int request
				break;
			}

			stream.Seek (offset, mode);
			return 0;
		}
		#endregion

		public int Read(byte[] buffer, int offset, int length)
		{
			var gcHandle = GCHandle.Alloc (buffer, GCHandleType.Pinned);
			int totalCount = 0, count = 0;

			// Decoding loops because one native call can return less than asked. It stops at end
			// of stream with the bytes so far.
			while (totalCount < length) {
				IntPtr buf = IntPtr.Add (gcHandle.AddrOfPinnedObject (), offset + totalCount);
				int section;
				count = OggVorbisFile.NativeRead (vorbisFile, buf, length - totalCount, 0, 2, 1, out section);

				// negative values are errors
				if (count > 0) {
					totalCount += count;
				} else {
					if (count == 0) { // EOF
						break;
					} else { // error
						// On a native error, everything read in this call is discarded and 0 is
						// returned.
						totalCount = 0;
						break;
					}
				}
			}

			gcHandle.Free ();
			return totalCount;
		}

		public bool CanSeek()
		{
			return OggVorbisFile.NativeIsSeekable (vorbisFile) != 0;
		}

		public long Seek(long offset) 
		{
			return OggVorbisFile.NativeSeek (vorbisFile, offset);
		}

		#region IDisposable implementation

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}
		bool disposed;
		uint ownStreamKey;
		/// <summary>
		/// The disposing flag is ignored: the finalizer does the same unmanaged cleanup, and the
		/// disposed flag makes repeat calls do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed) {
				// Cleared before its memory is freed; the finalizer frees both as Dispose does.
				OggVorbisFile.NativeClear (vorbisFile);
				map.Remove (ownStreamKey);
				Marshal.FreeHGlobal (vorbisFile);
				disposed = true;
			}
		}

		~OggVorbisDecoder()
		{
			Dispose (false);
		}
		#endregion
	}
}
