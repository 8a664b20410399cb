/*
 * Binds a native OpenSL wrapper library for audio output. An engine handle creates player handles,
 * and each player is then driven through exported calls for playback state, volume, stereo
 * position, buffer submission and a buffer-queue callback. Handles are opaque IntPtr values, and
 * most calls return an Error code for the caller to check.
 */
using System;
using System.Runtime.InteropServices;

namespace Evtero.Internal.NativeBindings.OpenSL
{
	static class SL
	{
		/// <summary>
		/// Members take the implicit values 0 through 16 in declared order, so SL_RESULT_SUCCESS is
		/// 0, and reordering them would change how returned codes are read.
		/// </summary>
		public enum Error
		{
			SL_RESULT_SUCCESS,
			SL_RESULT_PRECONDITIONS_VIOLATED,
			SL_RESULT_PARAMETER_INVALID,
			SL_RESULT_MEMORY_FAILURE,
			SL_RESULT_RESOURCE_ERROR,
			SL_RESULT_RESOURCE_LOST,
			SL_RESULT_IO_ERROR,
			SL_RESULT_BUFFER_INSUFFICIENT,
			SL_RESULT_CONTENT_CORRUPTED,
			SL_RESULT_CONTENT_UNSUPPORTED,
			SL_RESULT_CONTENT_NOT_FOUND,
			SL_RESULT_PERMISSION_DENIED,
			SL_RESULT_FEATURE_UNSUPPORTED,
			SL_RESULT_INTERNAL_ERROR,
			SL_RESULT_UNKNOWN_ERROR,
			SL_RESULT_OPERATION_ABORTED,
			SL_RESULT_CONTROL_LOST
		}

		/// <summary>
		/// Values start at 1, so a zero-initialized state matches no member.
		/// </summary>
		public enum PlayerState
		{
			SL_PLAYSTATE_STOPPED = 1,
			SL_PLAYSTATE_PAUSED = 2,
			SL_PLAYSTATE_PLAYING = 3
		}

		/// <summary>
		/// Numbered 4 and 5, after the player state values, but reported through a separate call.
		/// </summary>
		public enum BufferState
		{
			SL_PLAYSTATE_BUFFER_FINISH = 4,
			SL_PLAYSTATE_BUFFER_OK = 5
		}

		public enum SampleFormat
		{
			SL_PCMSAMPLEFORMAT_FIXED_8 = 8,
			SL_PCMSAMPLEFORMAT_FIXED_16 = 16,
			SL_PCMSAMPLEFORMAT_FIXED_20 = 20,
			SL_PCMSAMPLEFORMAT_FIXED_24 = 24,
			SL_PCMSAMPLEFORMAT_FIXED_28 = 28,
			SL_PCMSAMPLEFORMAT_FIXED_32 = 32
		}

		// Sample rates are expressed in millihertz
		public enum SamplingRate
		{
			SL_SAMPLINGRATE_8 = 8000000,
			SL_SAMPLINGRATE_11_025 = 11025000,
			SL_SAMPLINGRATE_12 = 12000000,
			SL_SAMPLINGRATE_16 = 16000000,
			SL_SAMPLINGRATE_22_05 = 22050000,
			SL_SAMPLINGRATE_24 = 24000000,
			SL_SAMPLINGRATE_32 = 32000000,
			/// <summary>
			/// For example, 44.1 kHz is 44100 Hz times 1000, which gives 44100000.
			/// </summary>
			SL_SAMPLINGRATE_44_1 = 44100000,
			SL_SAMPLINGRATE_48 = 48000000,
			SL_SAMPLINGRATE_64 = 64000000,
			SL_SAMPLINGRATE_88_2 = 88200000,
			SL_SAMPLINGRATE_96 = 96000000,
			SL_SAMPLINGRATE_192 = 192000000
		}

		/// <summary>
		/// Marked Cdecl so native code can call it. The delegate instance passed to
		/// RegisterCallback must stay referenced from managed code while it is registered, because
		/// the marshalled function pointer does not keep it alive.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void BufferQueueDelegate (IntPtr slBufferQueueItf, uint context);

		private const CallingConvention CallConvention = CallingConvention.Cdecl;
		/// <summary>
		/// Every import in this class loads from this library name.
		/// </summary>
		private const string libName = "libOpenSLAndroid.so";

		#region Low-Level Engine Control

		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Error CreateEngine(out IntPtr engine);

		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern void EngineDone(IntPtr engine);

		/// <summary>
		/// Needs an engine handle from a successful CreateEngine. bitsPerSample and sampleRate are
		/// sent as their enum integer values, such as 16 and 44100000.
		/// </summary>
		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Error CreatePlayer(IntPtr engine, out IntPtr player, int channels,
			SampleFormat bitsPerSample, SamplingRate sampleRate);

		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern void PlayerDone(IntPtr player);

		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Error Play(IntPtr player);

		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Error Pause(IntPtr player);

		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Error Stop(IntPtr player);

		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Error GetPlayerState(IntPtr player, out PlayerState state);
		
		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Error GetBufferState(IntPtr player, out BufferState state);

		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Error SetVolume(IntPtr player, short level);

		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Error SetStereoPosition(IntPtr player, short stereoPosition);
		
		/// <summary>
		/// buffer is a raw pointer, so this declaration neither pins nor copies anything; the
		/// caller supplies memory the native side can read.
		/// </summary>
		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Error SetBuffer(IntPtr player, IntPtr buffer, int size);

		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Error RegisterCallback(IntPtr player, BufferQueueDelegate callback, uint pContext);

		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Error ClearQueue(IntPtr player);

		[DllImport(libName, CallingConvention = CallingConvention.Cdecl)]
		internal static extern Error RegisterFinishBufferCallback(IntPtr player);

		#endregion
	}
}
