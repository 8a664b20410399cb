namespace ReelsEngine
{
	/// <summary>
	/// Builds names for icons, animated or not, and for their sounds.
	/// </summary>
	public interface IIconNameConvention
	{
		string GetName (int iconIndex, bool isAnimated);
		string GetSoundName(int iconIndex);
	}
}
