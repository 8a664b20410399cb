using System;
using Evtero.Graphics;

namespace Evtero.Video
{
    /// <summary>
    /// Binds frames to the effects that draw them: a YUV stream needs an IYUVConversion effect,
    /// which gets the frame's U, V and alpha textures; any other frame is drawn from its
    /// FrameTexture alone by the default IMultiTexture effect.
    /// </summary>
    public class VideoFrameEffectBinder : IVideoFrameEffectBinder
    {
        public static readonly IVideoFrameEffectBinder DefaultBinder = new VideoFrameEffectBinder();

        public Type Description2EffectType(VideoDescription description)
        {
            return description is VideoDescriptionYUV ? typeof(IYUVConversion) : typeof(IMultiTexture);
        }

        public void SetupEffect(Effect effect, VideoFrame frame)
        {
            var yuvFrame = frame as VideoFrameYUV;
            var conversion = effect as IYUVConversion;
            if (yuvFrame != null && conversion != null)
            {
                conversion.U = yuvFrame.UTexture;
                conversion.V = yuvFrame.VTexture;
                conversion.A = yuvFrame.ATexture;
                conversion.UVTexCoordScale = yuvFrame.UVCoordinateScale;
            }
        }
    }
}
