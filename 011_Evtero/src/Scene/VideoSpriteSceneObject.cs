using Evtero.Content;
using Evtero.Video;

namespace Evtero.Scene
{
    /// <summary>
    /// Scene node that shows one frame of a video, the one its Frame says, as a sprite shows one
    /// frame of a sheet; the video does not play by itself.
    /// </summary>
    public class VideoSpriteSceneObject : BaseVideoSceneObject
    {
        private static readonly PropertyMap propertyMap = CreatePropertyMap<VideoSpriteSceneObject>();

        private VideoFrameSource _frameSource;

        public VideoSpriteSceneObject()
        {
        }

        public VideoSpriteSceneObject(Game game, IContentManager manager)
            : base(game, manager)
        {
        }

        public int Frame { get; set; }

        protected override PropertyMap GetPropertyMap()
        {
            return propertyMap;
        }

        protected override void RegisterProperties(PropertyMap map)
        {
            map.Register<VideoSpriteSceneObject, int>("Frame", (o, v) => o.Frame = v, o => o.Frame, 0);
            base.RegisterProperties(map);
        }

        protected override void Initialize(IVideoDecoder decoder)
        {
            _frameSource = new VideoFrameSource(Game.GraphicsDevice, decoder);
        }

        public override void Deinitialize()
        {
            if (IsInitialized)
            {
                base.Deinitialize();
                if (_frameSource != null)
                {
                    _frameSource.Dispose();
                    _frameSource = null;
                }
            }
        }

        /// <summary>
        /// Null without a video or for a frame it lacks.
        /// </summary>
        protected override VideoFrame PrepareVideoFrame()
        {
            return _frameSource != null ? _frameSource.GetFrame(Frame) : null;
        }
    }
}
