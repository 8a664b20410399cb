using Evtero.Scene;

namespace ReelsEngine
{
	/// <summary>
	/// Gives per-reel icon counts, static or animated icon objects, and icon sounds.
	/// </summary>
	public interface IIconModel
	{
		int IconCount (int reelIndex);
		SceneObject Icon (int iconIndex, bool animated);
		BaseSoundSceneObject GetIconSound (int iconIndex);
	}
}
