using System;
using Evtero.Graphics;

namespace Evtero.Video
{
	/// <summary>
	/// Represents an object which is responsible for properly binding the effect
	/// instances that are used to display the video stream frames.
	/// </summary>
	public interface IVideoFrameEffectBinder
	{
		/// <summary>
		/// Creates an effect instance for the specified description.
		/// </summary>
		/// <param name="description">Video frame description.</param>
		/// <returns>The type of effect required to display the specified
		/// video frame description.</returns>
		Type Description2EffectType(VideoDescription description);

		/// <summary>
		/// Setups the specified effect to be capable to display the video frame
		/// as per description.
		/// </summary>
		/// <param name="effect"><see cref="Effect"/> instance required to
		/// display the specified frame. This effect should be of the type
		/// <see cref="Description2EffectType"/> (the same instance
		/// is returned).</param>
		/// <param name="frame">Video frame.</param>
		void SetupEffect(Effect effect, VideoFrame frame);
	}
}
