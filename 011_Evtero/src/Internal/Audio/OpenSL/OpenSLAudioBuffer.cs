/*
 * Keeps raw PCM bytes in a managed array pinned for the buffer's whole life, so PtrPcmData can be
 * passed to native audio code. ApplyPcmData records the sample format separately from the storage
 * size.
 */
using System;
using System.Runtime.InteropServices;
using Android.Runtime;
using Evtero.Audio;

namespace Evtero.Internal.Audio.OpenSL
{
	class OpenSLAudioBuffer : AudioBuffer
	{
		private byte[] pcmData;
		private GCHandle handler;
		private IntPtr ptr;
		public OpenSLAudioBuffer (int bufferSize) : this(new byte[bufferSize])
		{
		}
		public OpenSLAudioBuffer (byte[] data)
		{
			pcmData = data;
			// The pin keeps the array's address fixed; ptr stays valid until Dispose frees the
			// handle.
			handler = GCHandle.Alloc (pcmData, GCHandleType.Pinned);
			ptr = handler.AddrOfPinnedObject ();
		}

		public override byte[] PcmData ()
		{
			return pcmData;
		}

		public override int BufferSize {
			get {
				return pcmData.Length;
			}
		}

		public IntPtr PtrPcmData {
			get {
				return ptr;
			}
		}

		public override int Channels {
			get;
			protected set;
		}

		public override int PcmDataSize {
			get;
			protected set;
		}

		public override int BitsPerSample {
			get;
			protected set;
		}

		public override int SampleRate {
			get;
			protected set;
		}
		
		public override void ApplyPcmData (int channels, int bitsPerSample, int sampleRate, int pcmDataSize)
		{
			Channels = channels;
			BitsPerSample = bitsPerSample;
			SampleRate = sampleRate;
			PcmDataSize = pcmDataSize;
		}

		protected override void Dispose (bool disposing)
		{
			if (!IsDisposed) {
				if (disposing) {
					// The pointer and array are cleared before unpinning so that no member still
					// refers to the released memory.
					ptr = IntPtr.Zero;
					pcmData = null;
					handler.Free ();
				}
			}
			base.Dispose (disposing);
		}
	}
}
