using Evtero.Scene;

namespace ReelsEngine
{
	/// <summary>
	/// Supplies sounds for spin start, reel stop, win and acceleration, plus an anticipation sound
	/// per reel and anticipator.
	/// </summary>
	public interface IReelSoundModel
	{
		BaseSoundSceneObject GetStopReelSound ();
		BaseSoundSceneObject  GetStartSpinSound ();
		BaseSoundSceneObject GetWinSound ();
		BaseSoundSceneObject GetAnticipatorSound(int reel, int anticipator);
		BaseSoundSceneObject GetReelAccelerationSound();
	}
}
