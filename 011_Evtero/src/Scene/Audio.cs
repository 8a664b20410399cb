/*
 * Two scene objects create their sound instance the first time Initialize runs, with IsInitialized
 * guarding against repeats. The song object opens SoundName as a stream and asks the audio manager
 * for a song instance. The sound effect object asks for an empty effect instance and then loads
 * the effect by name. Both call base.Initialize afterwards.
 */
using System.IO;

using Evtero.Audio;
using Evtero.Scene;

namespace Evtero.Scene {
    public class SongSceneObject : BaseSoundSceneObject {
        public SongSceneObject(Game game, Evtero.Content.IContentManager contentManager, AudioManager audioManager, ComponentLifeMode mode)
            : base(game, contentManager, audioManager, mode) { }

        /// <summary>
        /// This is null when SoundInstance is unset or is not a SongInstance.
        /// </summary>
        public SongInstance SongInstance => SoundInstance as SongInstance;

        public override void Initialize() {
            if (!IsInitialized) {
                Stream stream = ContentManager.OpenStream(SoundName);
                // If the stream cannot be opened, SoundInstance is left as it was, but
                // base.Initialize still runs.
                if (stream != null) {
                    SoundInstance = AudioManager.CreateSongInstance(stream);
                }
                base.Initialize();
            }
        }
    }

    public class SoundEffectSceneObject : BaseSoundSceneObject {
        public SoundEffectSceneObject(Game game, Evtero.Content.IContentManager contentManager, AudioManager audioManager, ComponentLifeMode mode)
            : base(game, contentManager, audioManager, mode) { }

        public SoundEffectInstance SoundEffectInstance => SoundInstance as SoundEffectInstance;

        public override void Initialize() {
            if (!IsInitialized) {
                SoundEffectInstance instance = AudioManager.CreateSoundEffectInstance();
                SoundInstance = instance;
                if (instance != null) {
                    // Loads the effect named by SoundName, passing a null stream.
                    instance.SoundEffect = ContentManager.Load<SoundEffect>(SoundName, (Stream)null);
                }
                base.Initialize();
            }
        }
    }
}
