namespace Evtero.Video
{
	/// <summary>
	/// Represents possible video frame formats.
	/// </summary>
	public enum VideoFrameFormat
	{
		/// <summary>
		/// Corresponds to <see cref="PixelFormat.RGB24"/>.
		/// </summary>
		RGB,
		/// <summary>
		/// Corresponds to <see cref="PixelFormat.YUV420p"/> video frame.
		/// </summary>
		YUV422
	}
}
