/*
 * Plays one sound effect through a given player, with looping set at construction. It reports Done
 * when playback finishes, or at once when sound is disabled.
 */
using Evtero.Audio;

namespace MinigameEngine.Infrastructure.Executor.OnceExecute
{
    internal class SoundOnceExecute : BaseOnceExecute
    {
        private SoundEffectInstance _player;
        private SoundEffect _sound;

        public SoundOnceExecute(SoundEffectInstance player, SoundEffect sound, bool loop, bool isInitial) : base(isInitial)
        {
            _sound = sound;
            _player = player;
            _player.Looping = loop;
        }

        public override void Dispose()
        {
            if (_player != null)
            {
                _player.PlayingFinished -= OnPlayingFinished;
                _player.Stop();
                _player.Dispose();
                _player = null;
            }

            if (_sound != null)
            {
                _sound.Dispose();
                _sound = null;
            }

            base.Dispose();
        }

        protected override void InternalStart()
        {
            if (!MiniGameExecute.IsSoundEnabled)
            {
                if (IsInitial)
                {
                    RaiseDoneEvent();
                }
                return;
            }

            // Subscribed only when something actually plays, so the disabled path leaves no
            // handler to remove.
            _player.PlayingFinished += OnPlayingFinished;
            _player.Play(_sound);
        }

        private void OnPlayingFinished()
        {
            // Notifies before disposing; the finish event also releases the player and the sound,
            // so this executor plays only once.
            if (IsInitial)
            {
                RaiseDoneEvent();
            }
            Dispose();
        }
    }
}
