/*
 * Chooses a content provider for a stream by sniffing its format, and returns null when no known
 * format matches. Each getter rewinds the stream, asks one or more format probes in a fixed order,
 * rewinds again and builds the first matching provider, so every stream passed in must be
 * seekable. The generic GetResourceProvider methods map a requested interface type to the matching
 * virtual getter. Platform subclasses can therefore replace individual getters, as the Android
 * factory does for images and video.
 */
using System.IO;
using Evtero.Content;
using Evtero.Audio;
using Evtero.Graphics;

namespace Evtero.Content
{

    /// <summary>
    /// Default content provider factory.
    /// </summary>
    public class ContentProviderFactory : IContentProvidersFactory
    {
        /// <summary>
        /// 获取字形映射图提供商。
        /// </summary>
        /// <returns>字形映射图提供商。</returns>
        /// <param name="ms">输入字符流。</param>
        public virtual IGlyphMapProvider GetGlyphMapProvider(Stream ms)
        {
            // Rewinding first lets callers pass a stream that has already been read.
            IGlyphMapProvider glyph_map_provider = null;
            ms.Seek(0, SeekOrigin.Begin);

            // The binary BMFont format is checked before the text one; the text probe only runs
            // when the binary probe rejects the stream.
            if (BMFontBinaryProvider.IsCompatible(ms))
            {
                ms.Seek(0, SeekOrigin.Begin);
                glyph_map_provider = new BMFontBinaryProvider(ms);
            }
            else
            {
                // The rejected binary probe moved the stream position, so it is rewound before the
                // second probe.
                ms.Seek(0, SeekOrigin.Begin);
                if (BMFontProvider.IsCompatible(ms))
                {
                    ms.Seek(0, SeekOrigin.Begin);
                    glyph_map_provider = new BMFontProvider(ms);
                }
            }

            return glyph_map_provider;
        }

        /// <summary>
        /// 获取资源包提供商。
        /// </summary>
        /// <returns>资源包提供商。</returns>
        /// <param name="ms">输入字符流。</param>
        public virtual IEffectResourceProvider GetEffectResourceProvider(Stream ms)
        {
            IEffectResourceProvider provider = null;
            ms.Seek(0, SeekOrigin.Begin);
            // JSON-based providers follow one pattern: after the probe accepts the stream, a
            // JsonResourceProber built on the rewound stream is asked for the requested interface
            // type. The animation, scene, actions, state machine and polyline sheet getters repeat
            // this pattern with their own interface.
            if (JsonResourceProber.IsCompatible(ms))
            {
                ms.Seek (0, SeekOrigin.Begin);
                var provider_factory = new JsonResourceProber (ms);
                provider = provider_factory.GetResourceProvider<IEffectResourceProvider> ();
            }
            return provider;
        }

        public virtual IAnimationProvider GetAnimationProvider(Stream ms)
        {
            IAnimationProvider provider = null;
            ms.Seek(0, SeekOrigin.Begin);
            if (JsonResourceProber.IsCompatible(ms))
            {
                ms.Seek (0, SeekOrigin.Begin);
                var provider_factory = new JsonResourceProber (ms);
                provider = provider_factory.GetResourceProvider<IAnimationProvider> ();
            }
            return provider;
        }

        public virtual ISceneResourceProvider GetSceneResourceProvider(Stream ms)
        {
            ISceneResourceProvider provider = null;
            ms.Seek(0, SeekOrigin.Begin);
            if (JsonResourceProber.IsCompatible(ms))
            {
                ms.Seek (0, SeekOrigin.Begin);
				var provider_factory = new JsonResourceProber (ms);
                provider = provider_factory.GetResourceProvider<ISceneResourceProvider> ();
            }
            return provider;
		}

        public virtual IParticlesProvider GetParticlesProvider(Stream ms)
        {
            IParticlesProvider particles_provider = null;
            ms.Seek(0, SeekOrigin.Begin);
            // Particles come only from the PEX format; any other stream yields null.
            if (PexParticleProvider.IsCompatible(ms))
            {
                ms.Seek(0, SeekOrigin.Begin);
                particles_provider = new PexParticleProvider(ms);
            }
            return particles_provider;
        }

        /// <summary>
        /// The image provider is not tied to a stream; the stream is given later to its Decode
        /// call.
        /// </summary>
        public virtual IImageProvider GetImageProvider()
        {
            return new ImageProvider();
        }

        /// <summary>
        /// 获取精灵帧提供商。
        /// </summary>
        /// <returns>精灵帧提供商。</returns>
        /// <param name="ms">输入字符流。</param>
        public virtual ISpriteFramesProvider GetSpriteFramesProvider(Stream ms)
        {
            ISpriteFramesProvider provider = null;

            ms.Seek(0, SeekOrigin.Begin);
            // The binary sprite frame format wins and returns at once. JSON is tried only when the
            // binary probe rejects the stream.
            if (SpriteFramesBinaryProvider.IsCompatible(ms))
            {
                ms.Seek(0, SeekOrigin.Begin);
                provider = new SpriteFramesBinaryProvider(ms);
                return provider;
            }

            ms.Seek(0, SeekOrigin.Begin);
            if (JsonResourceProber.IsCompatible(ms))
            {
                ms.Seek (0, SeekOrigin.Begin);
                var provider_factory = new JsonResourceProber (ms);
                provider = provider_factory.GetResourceProvider<ISpriteFramesProvider> ();
            }
            return provider;
        }
        /// <summary>
        /// 获取音频数据提供商。
        /// </summary>
        /// <returns>音频数据提供商。</returns>
        /// <param name="ms">输入字符流。</param>
        public virtual ISoundEffectProvider GetSoundProvider(Stream ms)
        {
            ms.Seek (0, SeekOrigin.Begin);
            ISoundEffectProvider provider;

            // Ogg is probed before WAV; a stream matching neither returns null.
            if (OggDataProvider.isCompatible (ms))
            {
                ms.Seek (0, SeekOrigin.Begin);
                provider = new OggDataProvider (ms);
                return provider;
            }

            ms.Seek (0, SeekOrigin.Begin);
            if (WavDataProvider.isCompatible (ms))
            {
                ms.Seek (0, SeekOrigin.Begin);
                provider = new WavDataProvider (ms); 
               return provider;
            }
            
            return null;
        }

        public virtual Evtero.ContentV2.IActionsProvider GetActionsProvider(Stream ms)
        {
            Evtero.ContentV2.IActionsProvider actions_provider = null;
            ms.Seek(0, SeekOrigin.Begin);
            if (JsonResourceProber.IsCompatible(ms))
            {
                ms.Seek (0, SeekOrigin.Begin);
				var provider_factory = new JsonResourceProber (ms);
                actions_provider = provider_factory.GetResourceProvider<Evtero.ContentV2.IActionsProvider> ();
            }
            return actions_provider;
        }

        public virtual Evtero.ContentV2.ISceneProvider GetSceneProvider(Stream ms)
        {
            Evtero.ContentV2.ISceneProvider scene_provider = null;
            ms.Seek(0, SeekOrigin.Begin);
            if (JsonResourceProber.IsCompatible(ms))
            {
                ms.Seek (0, SeekOrigin.Begin);
				var provider_factory = new JsonResourceProber (ms);
                scene_provider = provider_factory.GetResourceProvider<Evtero.ContentV2.ISceneProvider> ();
            }
            return scene_provider;
        }

        public virtual Evtero.ContentV2.IStateMachineProvider GetStateMachineProvider(Stream ms)
        {
            Evtero.ContentV2.IStateMachineProvider state_machines_provider = null;
            ms.Seek(0, SeekOrigin.Begin);
            if (JsonResourceProber.IsCompatible(ms))
            {
                ms.Seek (0, SeekOrigin.Begin);
				var provider_factory = new JsonResourceProber (ms);
                state_machines_provider = provider_factory.GetResourceProvider<Evtero.ContentV2.IStateMachineProvider> ();
            }
            return state_machines_provider;
        }

        public virtual IPolylineSheetProvider GetPolylineSheetProvider(Stream ms) 
        {
			IPolylineSheetProvider polylineSheetProvider = null;
            ms.Seek(0, SeekOrigin.Begin);
            if (JsonResourceProber.IsCompatible(ms))
            {
                ms.Seek (0, SeekOrigin.Begin);
                var provider_factory = new JsonResourceProber (ms);
                polylineSheetProvider = provider_factory.GetResourceProvider<IPolylineSheetProvider>();
            }
			return polylineSheetProvider;
		}

        public virtual Evtero.Video.IVideoDecoder GetVideoDecoder(Stream ms)
        {
            // The base factory has no video decoder, so this returns null unless a platform
            // subclass overrides it.
            return null;
        }

        public virtual ITTFProvider GetTTFProvider(Stream ms)
        {
            ITTFProvider m_ttfProvider = null;
			ms.Seek(0, SeekOrigin.Begin);
			// Only data the FreeType probe accepts yields a TTF provider; otherwise null is
			// returned.
			if (FreeTypeProvider.IsCompatible(ms))
			{
				ms.Seek(0, SeekOrigin.Begin);
                m_ttfProvider = new FreeTypeProvider(ms);
			}

            return m_ttfProvider;
        }

        #region IContentProvidersFactory implementation

        public T GetResourceProvider<T>(Stream ms) where T:class
        {
            // The as cast turns an unrecognised type, or a provider that is not a T, into null
            // rather than an exception.
            return GetResourceProvider(typeof(T), ms) as T;
        }

        public T GetResourceProvider<T>() where T:class
        {
            // The stream-less lookup handles only IImageProvider; every other type yields null.
            return GetResourceProvider (typeof(T)) as T;
        }

        protected virtual object GetResourceProvider(System.Type type)
        {
            object ret = null;

            if (type == typeof(IImageProvider))
            {
                ret = this.GetImageProvider ();
            }

            return ret;
        }

        /// <summary>
        /// Each branch calls the virtual getter, so subclass overrides such as a platform image or
        /// video provider take effect here too.
        /// </summary>
        protected virtual object GetResourceProvider(System.Type type, Stream ms)
        {
            object ret = null;

            // Types are compared for exact equality, so a type not listed in these branches
            // matches nothing and null is returned.
            if (type == typeof(IGlyphMapProvider))
            {
                ret = this.GetGlyphMapProvider (ms);
            }
            else if (type == typeof(IEffectResourceProvider))
            {
                ret = this.GetEffectResourceProvider (ms);
            }
            else if (type == typeof(IAnimationProvider))
            {
                ret = this.GetAnimationProvider (ms);
            }
			else if (type == typeof(ISceneResourceProvider))
            {
                ret = this.GetSceneResourceProvider (ms);
            }
            else if (type == typeof(IParticlesProvider))
            {
                ret = this.GetParticlesProvider (ms);
            }
            else if (type == typeof(ISpriteFramesProvider))
            {
                ret = this.GetSpriteFramesProvider (ms);
            }
            else if (type == typeof(ISoundEffectProvider))
            {
                ret = this.GetSoundProvider (ms);
            }
            else if(type == typeof(ITTFProvider))
            {
                ret = this.GetTTFProvider(ms);
            }
            else if (type == typeof(Evtero.ContentV2.IActionsProvider))
            {
                ret = this.GetActionsProvider (ms);
            }
            else if (type == typeof(Evtero.Video.IVideoDecoder))
            {
                ret = this.GetVideoDecoder (ms);
            }
			else if (type == typeof(Evtero.ContentV2.ISceneProvider))
			{
				ret = this.GetSceneProvider(ms);
			}
			else if (type == typeof(IPolylineSheetProvider))
			{
				ret = this.GetPolylineSheetProvider(ms);
			}
			else if (type == typeof(Evtero.ContentV2.IStateMachineProvider))
			{
				ret = this.GetStateMachineProvider(ms);
			}

            return ret;
        }

        #endregion
    }
}
