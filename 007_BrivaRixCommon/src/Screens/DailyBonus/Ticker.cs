/*
 * Plays a wheel tick sound from HandleCollide, throttled so at most one tick starts per 50 ms. Six
 * sound instances are used in turn, so a new tick can start while earlier ones still play. Stop
 * and Dispose release the sound and all instances, after which the Ticker cannot be used again.
 */
using System;
using Evtero;
using Evtero.Audio;
using Evtero.Content;
using BrivaRix.Common.Utils;

namespace BrivaRix.Common.Screens.DailyBonus
{
    public class Ticker : IDisposable
    {
        private readonly SoundEffectInstance[] _instancePool;
        private readonly SoundEffect _tickEffect;
        private readonly AudioManager _audioMgr;
        private int _soundNum;
        private bool _isDisposed;

        private DateTime _lastPlayedAt = DateTime.MinValue;
        private readonly TimeSpan _minimumInterval = TimeSpan.FromMilliseconds(50.0);

        public Ticker(IContentManager contentManager)
        {
            _tickEffect = contentManager.Load<SoundEffect>("Sounds/WheelTick.wav");
            _audioMgr = Static.Game.Platform.AudioManager;
            _instancePool = new[]
                                {
                                    _audioMgr.CreateSoundEffectInstance(), _audioMgr.CreateSoundEffectInstance(),
                                    _audioMgr.CreateSoundEffectInstance(),
                                    _audioMgr.CreateSoundEffectInstance(), _audioMgr.CreateSoundEffectInstance(),
                                    _audioMgr.CreateSoundEffectInstance()
                                };
        }

        public void HandleCollide()
        {
			// Ticks arriving within 50 ms of the last played one are dropped, not queued.
			if (_lastPlayedAt + _minimumInterval < DateTime.Now)
			{
				_lastPlayedAt = DateTime.Now;
				// The counter is incremented before indexing, so the first tick uses instance 1
				// and the cycle runs 1 to 5, then 0.
				_soundNum++;

				_instancePool[_soundNum%_instancePool.Length].Play(_tickEffect);
			}
        }

        public void Stop()
        {
            Dispose();
        }

        public void Dispose()
        {
            // The flag makes repeated Stop or Dispose calls return without releasing anything a
            // second time.
            if (_isDisposed)
                return;
            _isDisposed = true;

            _tickEffect.Dispose();
            _tickEffect.Dispose();

            foreach (SoundEffectInstance instance in _instancePool)
            {
                instance.Dispose();
            }
        }
    }
}
