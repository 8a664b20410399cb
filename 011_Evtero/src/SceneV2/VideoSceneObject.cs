/*
 * Shows a video in the scene by wrapping a VideoPlayer. The game constructor creates the player
 * from the platform and FramePulse, Initialize hands it a decoder, Deinitialize detaches it, and
 * PrepareVideoFrame takes the player's current frame. Play, Stop and Loop are exposed through
 * method and property maps built once for the type.
 */
using Evtero.Scene;
using Evtero.Video;
using Evtero.Content;

namespace Evtero.SceneV2
{
	/// <summary>
	/// Video scene object. Allows to play video file
	/// </summary>
	public class VideoSceneObject : BaseVideoSceneObject
	{
		/// <summary>
		/// Built once for the type and shared by all instances.
		/// </summary>
		private static readonly PropertyMap propertyMap = ReflectComponent.CreatePropertyMap<VideoSceneObject>();

		/// <summary>
		/// Returns property map
		/// </summary>
		/// <returns>The property map.</returns>
		protected override PropertyMap GetPropertyMap()
		{
			return propertyMap;
		}

		private readonly VideoPlayer _videoPlayer;

		private static readonly MethodMap methodMap = ReflectComponent.CreateMethodMap<VideoSceneObject>();

		protected override MethodMap GetMethodMap()
		{
			return methodMap;
		}

		protected override void RegisterMethods(MethodMap map)
		{
			// Both entries reach the player through VideoPlayer, so they need an instance made by
			// the game constructor.
			map.Register<VideoSceneObject>("Play", o => { o.VideoPlayer.Start(0); });
			map.Register<VideoSceneObject>("Stop", o => {o.VideoPlayer.Stop();});

			// Passes the map argument to the base class.
			base.RegisterMethods(map);
		}

		protected override void RegisterProperties(PropertyMap map)
		{
			map.Register<VideoSceneObject, bool>(@"Loop", (o, v) => { o.VideoPlayer.Loop = v; }, o => o.VideoPlayer.Loop, false);

			base.RegisterProperties(map);
		}


		public VideoSceneObject()
		{
		}


		public VideoSceneObject(Game game, IContentManager manager)
			: base(game, manager)
		{
			_videoPlayer = new VideoPlayer(Game.Platform, FramePulse);

		}

		public VideoPlayer VideoPlayer { get { return _videoPlayer; } }

		public override void Deinitialize()
		{
			// The check makes repeated calls harmless, and the decoder is cleared only after the
			// base class has deinitialized.
			if (IsInitialized)
			{
				base.Deinitialize();
				_videoPlayer.VideoDecoder = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The player is released only on explicit disposal.
			if (disposing)
			{
				_videoPlayer.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void Initialize(IVideoDecoder decoder)
		{
			_videoPlayer.VideoDecoder = decoder;
		}

		protected override VideoFrame PrepareVideoFrame()
		{
			return _videoPlayer.CurrentFrame;
		}

	}
}
