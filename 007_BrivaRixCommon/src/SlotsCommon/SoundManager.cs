using System.Collections.Generic;
using Evtero;
using Evtero.Audio;
using Evtero.Content;
using Evtero.SceneV2.Widgets;
using Slots.Common.DeviceInfo;

namespace Slots.Common
{
    /// <summary>
    /// Plays the game's sounds from the sounds package while the player has sounds on, and the
    /// click of each button it is given.
    /// </summary>
    public class SoundManager
    {
        private const string ButtonClickSound = "ButtonClick.ogg";

        private readonly IPlatform _platform;
        private readonly IContentManager _contentManager;
        private readonly UserSettings _userSettings;
        private readonly Dictionary<string, SoundEffect> _sounds = new Dictionary<string, SoundEffect>();

        public SoundManager(IPlatform platform, IContentManager contentManager, UserSettings userSettings)
        {
            _platform = platform;
            _contentManager = contentManager;
            _userSettings = userSettings;
        }

        /// <summary>
        /// Set by a platform whose buttons click by themselves.
        /// </summary>
        public static bool DisableClickSound { get; set; }

        public AudioManager AudioManager
        {
            get { return _platform.AudioManager; }
        }

        public void Load()
        {
            PreloadSound(ButtonClickSound);
        }

        /// <summary>
        /// Loads the sound now, so playing it later does not wait; a sound the package lacks
        /// stays silent.
        /// </summary>
        public void PreloadSound(string name)
        {
            GetSound(name);
        }

        public void PlaySound(string name, bool looping = false)
        {
            if (!_userSettings.SoundsEnabled)
                return;
            var sound = GetSound(name);
            if (sound == null)
                return;
            var instance = AudioManager.CreateSoundEffectInstance();
            instance.Looping = looping;
            instance.PlayingFinished += instance.Dispose;
            instance.Play(sound);
        }

        public void PlayButtonClick()
        {
            if (!DisableClickSound)
                PlaySound(ButtonClickSound);
        }

        public void Subscribe(AbstractButton button)
        {
            button.Clicked += PlayButtonClick;
        }

        private SoundEffect GetSound(string name)
        {
            lock (_sounds)
            {
                SoundEffect sound;
                if (!_sounds.TryGetValue(name, out sound))
                    _sounds[name] = sound = _contentManager.Load<SoundEffect>(name);
                return sound;
            }
        }
    }
}
