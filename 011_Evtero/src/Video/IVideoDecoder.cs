using System;

namespace Evtero.Video
{
	/// <summary>
	/// Represents an object that is capable to decode video stream.
	/// </summary>
	public interface IVideoDecoder : IDisposable
	{
		/// <summary>
		/// Gets the video frame associated with the specified frame number.
		/// </summary>
		/// <param name="FrameNumber">Frame number to decode.
		/// This number must be no less than zero and no greater than one less
		/// than the <see cref="VideoDescription.FrameRate"/> property.</param>
		VideoFrameRaw DecodeFrame(int FrameNumber);

		/// <summary>
		/// Gets the description of the video stream which
		/// this stream object is accounting for.
		/// </summary>
		VideoDescription Description { get; }
	}
}
