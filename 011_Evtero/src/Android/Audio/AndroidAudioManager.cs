/*
 * Pauses and resumes OpenSL sound instances when the Android activity reports audio focus changes
 * or application lifecycle changes. The constructor subscribes to both activity events through
 * WeakEventHandler wrappers, and Dispose removes them. Sounds paused on focus loss or on Paused
 * are collected in a suspended list. They are resumed, then forgotten, on Active or on a focus
 * gain. The last reported application state decides whether a focus gain may resume anything.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Media;
using Evtero.Audio;
using Evtero.Content;
using Evtero.Internal.Audio.OpenSL;

namespace Evtero.Android.Audio
{
	internal class AndroidAudioManager : OpenSLAudioManager
	{
		private AndroidActivity activity;
        private GameState state;
        /// <summary>
        /// Only sounds this manager itself paused are kept here, so resuming never restarts a sound
        /// that was not playing when focus was lost.
        /// </summary>
        private List<SoundInstance> suspended = new List<SoundInstance>(10);
        private WeakEventHandler<AndroidActivity, AndroidAudioManager, Evtero.GameState> stateHandler;
        private WeakEventHandler<AndroidActivity, AndroidAudioManager, AudioFocus> focusHandler;

		public AndroidAudioManager(Platform platform, IOpenSLHelper slHelper) : base(platform, slHelper)
		{
			this.activity = platform.Activity;

            stateHandler = WeakEventHandler.Make<AndroidActivity, AndroidAudioManager, Evtero.GameState>(activity,
                this, (manager, st) => manager.ApplicationStateChanged(st), (p, e) => p.ApplicationStateChanged -= e);
            activity.ApplicationStateChanged += stateHandler;

            focusHandler = WeakEventHandler.Make<AndroidActivity, AndroidAudioManager, AudioFocus>(activity,
                this, (manager, af) => manager.AudioFocusChanged(af), (p, e) => p.AudioFocusChanged -= e);
            activity.AudioFocusChanged += focusHandler;
		}

        private void OnLostAudioFocus()
        {
            for (int i = 0; i < sounds.Count; i++)
            {
                // Only instances reporting that they are playing are paused and recorded.
                if (sounds[i].IsPlaying())
                {
                    sounds[i].Pause();

                    suspended.Add(sounds[i]);
                }
            }
        }

        private void OnActiveAudioFocus()
        {
            for (int i = 0; i < this.suspended.Count; i++)
            {
                this.suspended[i].Resume();
            }

            // Clearing keeps a later Active state or focus gain from resuming the same sounds a
            // second time.
            this.suspended.Clear();
        }

		private void AudioFocusChanged (AudioFocus focusChanged)
		{
			switch (focusChanged)
			{
				case AudioFocus.Loss:
				case AudioFocus.LossTransient:
				case AudioFocus.LossTransientCanDuck:
					this.OnLostAudioFocus();
					break;
				case AudioFocus.Gain:
				case AudioFocus.GainTransient:
				case AudioFocus.GainTransientMayDuck:
					// The Api notifies the user when the focus is gained but the focus is automatically given back to the app as soon as we try to
					// play audio. To prevent this from happening we only resume the audio_manager if the app is active.

					if (this.state == Evtero.GameState.Active)
                    {
                        this.OnActiveAudioFocus();
					}
					break;

			}
		}

        private void ApplicationStateChanged(Evtero.GameState state)
        {
            this.state = state; // need to store the state in AudioManager.
            switch (state)
            {
                // Active resumes suspended sounds directly, without waiting for a focus event,
                // while Paused reuses the focus-loss path.
                case Evtero.GameState.Active:
                {
                    this.OnActiveAudioFocus();
                    break;
                }
                case Evtero.GameState.Paused:
                {
                    this.OnLostAudioFocus();
                    break;
                }
                case Evtero.GameState.Destroyed:
                {
                    // Destroyed releases every sound through the base class ReleaseAll.
                    this.ReleaseAll();
                    break;
                }
                default:
                    break;
            }
        }

		protected override void Dispose (bool disposing)
		{
			// Unsubscribing is skipped once disposed, but the base Dispose is still called every
			// time.
			if (!IsDisposed)
			{
				if (disposing)
				{
					this.activity.ApplicationStateChanged -= this.stateHandler;
                    this.activity.AudioFocusChanged -= this.focusHandler;
				}
			}
			base.Dispose(disposing);
		}
	}
}
