/*
 * Abstract scene object that draws decoded video frames. Initialize opens the VideoName stream,
 * gets a decoder from the platform and hands it to the subclass's Initialize(decoder). It then
 * derives the effect type and the source rectangle from the decoder's description and composes the
 * effect. Each draw asks the subclass for a frame, binds it to the effect, applies image and
 * custom model parameters, and draws the texture between a push and a pop of render state. Effect
 * changes are recomposed with the stored effect type.
 */
using System;
using System.IO;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.Video;

namespace Evtero.Scene
{
    public abstract class BaseVideoSceneObject : SceneObject
    {
        private readonly TextureRenderer _textureRenderer;
        private readonly IVideoFrameEffectBinder _binder;
        private Type _effectType;
        private Effect _effect;

        /// <summary>
        /// Subclass hook that receives the decoder before the render parameters are derived from
        /// it.
        /// </summary>
        protected abstract void Initialize(IVideoDecoder decoder);

        protected override void RegisterProperties(PropertyMap map)
        {
            map.Register<BaseVideoSceneObject, DimensionSource>(
                "DimensionSource",
                (o, v) => o._textureRenderer.DimensionSource = v,
                o => o._textureRenderer.DimensionSource,
                DimensionSource.Frame);
            map.Register<BaseVideoSceneObject, string>(
                "VideoName",
                (o, v) => o.VideoName = v,
                o => o.VideoName,
                null);

            base.RegisterProperties(map);
        }

        protected BaseVideoSceneObject()
        {

        }

        protected BaseVideoSceneObject(Game game, IContentManager manager)
            : base(game, manager)
        {
            _binder = VideoFrameEffectBinder.DefaultBinder;

            _textureRenderer = new TextureRenderer();
            EffectChanged += this.OnEffectChanged;
        }

        public String VideoName { get; set; }

        public override void Initialize()
        {
            // Guards against running twice, since the stream would otherwise be opened again.
            if (!IsInitialized)
            {
                if (!string.IsNullOrEmpty(VideoName))
                {
                    Stream stream = ContentManager.OpenStream(VideoName);
                    // With a null stream, no decoder or effect is set up, yet base initialization
                    // still runs and later draws push a null effect.
                    if (stream != null)
                    {
                        var reader = Game.Platform.ContentProviderFactory.GetVideoDecoder(stream);
                        Initialize(reader);

                        SetRenderParameters(reader);
                    }
                }
                base.Initialize();
            }
        }

        public override void Deinitialize()
        {
            if (IsInitialized)
            {
                // The base class deinitializes before the texture reference is cleared.
                base.Deinitialize();
                _textureRenderer.Texture = null;
            }
        }

        private void SetRenderParameters(IVideoDecoder decoder)
        {
            if (decoder != null)
            {
                var des = decoder.Description;

                _effectType = _binder.Description2EffectType(des);

                // Covers the whole decoded frame. For example, a 1280×720 description gives (0, 0,
                // 1280, 720).
                _textureRenderer.SourceFrame = new Rectangle(
                    0, 0, (int)(des.FrameWidth), (int)(des.FrameHeight));

                // Merges the object's current Effect with the effect type required for the video
                // format.
                _effect = Game.EffectRegistrator.ComposeEffect(Effect, _effectType);
            }
        }

        private void OnEffectChanged(Effect effect)
        {
            // _effectType stays null if Initialize never got a decoder; it is passed on as is.
            _effect = Game.EffectRegistrator.ComposeEffect(effect, _effectType);
        }

        protected abstract VideoFrame PrepareVideoFrame();

        protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
        {
            bool rendering = false;
            var videoFrame = PrepareVideoFrame();
            // No frame means nothing is drawn and false is returned.
            if (videoFrame != null)
            {
                _binder.SetupEffect(_effect, videoFrame);

                _textureRenderer.Texture = videoFrame.FrameTexture;

                // Parameters are applied only when an effect exists.
                if (_effect != null)
                {
                    ImageModel.ApplyParams(_effect);
                    if (processedCustomModels != null)
                    {
                        processedCustomModels.ApplyEffectParams(_effect);
                    }
                }
                // The push and pop bracket the draw, so the video effect does not leak into later
                // sprites.
                manager.PushStates(_effect, null, null, null, null);
                rendering = _textureRenderer.Draw(
                    renderParams.worldPosition,
                    renderParams.origin,
                    renderParams.worldTransform,
                    renderParams.worldColor,
                    renderParams.size,
                    manager);
                manager.PopStates();
            }

            return rendering;
        }
    }
}
