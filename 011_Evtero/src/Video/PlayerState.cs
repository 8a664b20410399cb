namespace Evtero.Video
{
	/// <summary>
	/// Represents the video player state.
	/// </summary>
	public enum PlayerState
	{
		/// <summary>
		/// The player is stopped.
		/// </summary>
		Stopped,
		/// <summary>
		/// The player is playing a video.
		/// </summary>
		Playing
	}
}
