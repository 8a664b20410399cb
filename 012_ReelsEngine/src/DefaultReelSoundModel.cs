/*
 * Holds the sound objects passed to the constructor and hands them back unchanged, with one
 * anticipation sound per reel taken by reel number. Any of them can be null if null was passed in.
 */
using System;
using System.Collections.Generic;
using Evtero.Scene;

namespace ReelsEngine
{
    using System.Linq;

    public class DefaultReelSoundModel : IReelSoundModel
    {
        private readonly BaseSoundSceneObject _stopReel;

        private readonly BaseSoundSceneObject _startSpin;

        private readonly BaseSoundSceneObject _win;

        /// <summary>
        /// Kept by reference, so later changes to the caller's list show up here.
        /// </summary>
        private readonly IList<BaseSoundSceneObject> _anticipators;

        private readonly BaseSoundSceneObject _speedUp;

        public DefaultReelSoundModel(
            BaseSoundSceneObject stopReel,
            BaseSoundSceneObject startSpin, 
            BaseSoundSceneObject win,
            IList<BaseSoundSceneObject> anticipators,
            BaseSoundSceneObject speedUp)
        {
            _stopReel = stopReel;
            _startSpin = startSpin;
            _win = win;
            _anticipators = anticipators;
            _speedUp = speedUp;
        }

        public BaseSoundSceneObject GetStopReelSound()
        {
            return _stopReel;
        }

        public BaseSoundSceneObject GetStartSpinSound()
        {
            return _startSpin;
        }

        public BaseSoundSceneObject GetWinSound()
        {
            return _win;
        }

        /// <summary>
        /// The anticipator argument is not used. A reel at or past the list's count gives null; for
        /// example, with 3 sounds, reel 3 gives null.
        /// </summary>
        public BaseSoundSceneObject GetAnticipatorSound(int reel, int anticipator)
        {
            if (reel < _anticipators.Count) {
                return _anticipators[reel];
            }
            return null;
        }

        public BaseSoundSceneObject GetReelAccelerationSound()
        {
            return _speedUp;
        }
    }
}
