/*
 * Plays a streamed song with looping set at construction. It reports Done when the song finishes
 * if initial, and lets the caller pause and resume it through Pause.
 */
using Evtero.Audio;

namespace MinigameEngine.Infrastructure.Executor.OnceExecute
{
    internal class StreamSoundExecute : BaseOnceExecute
    {
        private SongInstance _sound;
        private bool _soundPaused;

        public StreamSoundExecute(SongInstance sound, bool loop, bool isInitial) : base(isInitial)
        {
            _sound = sound;
            _sound.Looping = loop;
            // Subscribed here rather than in Start, so the finish event is still handled when the
            // song is played through Pause.
            _sound.PlayingFinished += OnPlayingFinished;
        }

        public override void Dispose()
        {
            if (_sound != null)
            {
                _sound.PlayingFinished -= OnPlayingFinished;
                _sound.Stop();
                _sound.Dispose();
                _sound = null;
            }

            base.Dispose();
        }

        protected override void InternalStart()
        {
            // With sound disabled nothing plays, and an initial executor reports Done at once.
            if (!MiniGameExecute.IsSoundEnabled || _sound == null)
            {
                if (IsInitial)
                {
                    RaiseDoneEvent();
                }
                return;
            }
            _sound.Play();
        }

        private void OnPlayingFinished()
        {
            // Unlike SoundOnceExecute, finishing does not dispose the song, so Pause can play it
            // again.
            if (IsInitial)
            {
                RaiseDoneEvent();
            }
        }

        public void Pause(bool play)
        {
            if (_sound == null)
            {
                return;
            }
            if (play)
            {
                // For example, Pause(false) pauses and sets the flag; Pause(true) then resumes; a
                // further Pause(true) calls Play, because the flag was cleared.
                if (_soundPaused)
                {
                    _sound.Resume();
                }
                else
                {
                    _sound.Play();
                }
            }
            else
            {
                _sound.Pause();
            }
            _soundPaused = !play;
        }
    }
}
