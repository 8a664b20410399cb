/*
 * Creates OpenSL-backed sounds for the shared audio manager. Raw PCM data becomes a buffered
 * SoundEffect. Instances and Ogg Vorbis songs are built with the manager's Parameters, platform
 * and helper, then registered with AddToList.
 */
using System.IO;

using Evtero.Audio;
using Evtero.Audio.Ogg;

namespace Evtero.Internal.Audio.OpenSL {
	class OpenSLAudioManager : AudioManager {
		IPlatform platform;
		IOpenSLHelper slHelper;
		
		public OpenSLAudioManager(IPlatform platform, IOpenSLHelper slHelper) {
			this.platform=platform;
			this.slHelper=slHelper;
		}
		
		public override SoundEffect CreateSoundEffect(byte[] data, int channels, int bits_per_sample, int sample_rate) {
			OpenSLAudioBuffer buffer=new OpenSLAudioBuffer(data);
			buffer.ApplyPcmData(channels, bits_per_sample, sample_rate, data.Length);

			return new SoundEffect(buffer);
		}

		public override SoundEffectInstance CreateSoundEffectInstance() {
			OpenSLSoundEffectInstance se=new OpenSLSoundEffectInstance(Parameters, platform, slHelper);
			AddToList(se);
			return se;
		}
		
		public override SongInstance CreateSongInstance(System.IO.Stream st) {
			// By default a song streams through 3 buffers of 48000 each.
			return CreateSongInstance(st, 3, 48000);
		}
		public override SongInstance CreateSongInstance(System.IO.Stream st, int buffersCount, int bufferSize) {
			OpenSLSong sg=null;
			// If building the song or its decoder throws, the exception is swallowed, nothing is
			// registered, and null is returned, so callers must check for null.
			try{
				sg=new OpenSLSong(Parameters, platform, slHelper, st, new OggVorbisDecoder(st), buffersCount, bufferSize);
				AddToList(sg);
			}catch{
			}
			return sg;
		}
	}
}
