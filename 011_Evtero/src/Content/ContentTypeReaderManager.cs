using System;
using System.Collections.Generic;
using System.IO;
using Evtero.Audio;
using Evtero.ContentV2;
using Evtero.Graphics;
using Evtero.Particles;
using Evtero.SceneV2.Resource;

namespace Evtero.Content
{
    /// <summary>
    /// The readers of the engine's content types. Each asks the manager's provider factory for the
    /// provider of its format and yields null when the stream is in none it knows. Textures that a
    /// sprite sheet or a font names are loaded through the same manager; when one is missing a
    /// blank texture of the size the frames need stands in for it.
    /// </summary>
    public class ContentTypeReaderManager : IContentTypeReaderManager
    {
        private readonly Dictionary<Type, IContentTypeReader> _readers = new Dictionary<Type, IContentTypeReader>();

        public ContentTypeReaderManager()
        {
            Register<Texture2D>(ReadTexture);
            Register<SpriteFrameSheet>(ReadSpriteFrameSheet);
            Register<AbstractGlyphMap>(ReadGlyphMap);
            Register<TTFResource>((r, i) => Provide<ITTFProvider, TTFResource>(r, p => p.GetTTFResource()));
            Register<SoundEffect>(ReadSoundEffect);
            Register<ParticleResource>((r, i) => Provide<IParticlesProvider, ParticleResource>(r, p => p.GetParticleResource()));
            Register<SceneResource>((r, i) => Provide<ISceneProvider, SceneResource>(r, p => p.GetSceneResource()));
            Register<ActionsResource>((r, i) => Provide<IActionsProvider, ActionsResource>(r, p => p.GetActionsResource()));
            Register<StateMachineResource>((r, i) => Provide<IStateMachineProvider, StateMachineResource>(r, p => p.GetStateMachineResource()));
            Register<PolylineSheet>((r, i) => Provide<IPolylineSheetProvider, PolylineSheet>(r, p => p.GetPolylineSheet()));
        }

        /// <summary>
        /// The reader of the type or of the nearest base type that has one.
        /// </summary>
        public IContentTypeReader GetReader(Type t)
        {
            for (Type type = t; type != null; type = type.BaseType)
            {
                IContentTypeReader reader;
                if (_readers.TryGetValue(type, out reader))
                    return reader;
            }
            throw new ArgumentException("no content reader for " + t.FullName);
        }

        public IContentTypeReader<T> GetReader<T>()
        {
            return GetReader(typeof(T)) as IContentTypeReader<T>;
        }

        private void Register<T>(Func<ContentReader, object, T> read)
        {
            _readers[typeof(T)] = new ContentTypeReader<T>(read);
        }

        private static TResult Provide<TProvider, TResult>(ContentReader reader, Func<TProvider, TResult> get)
            where TProvider : class
            where TResult : class
        {
            var provider = reader.ContentManager.ContentProviderFactory.GetResourceProvider<TProvider>(reader.BaseStream);
            return provider != null ? get(provider) : null;
        }

        /// <summary>
        /// Given a texture, puts the image into it instead of making a new one.
        /// </summary>
        private static Texture2D ReadTexture(ContentReader reader, object instance)
        {
            reader.BaseStream.Seek(0, SeekOrigin.Begin);
            using (Image image = reader.ContentManager.ContentProviderFactory.GetImageProvider().Decode(reader.BaseStream))
            {
                if (image == null)
                    return null;
                var texture = instance as Texture2D ?? reader.ContentManager.Game.GraphicsDevice.CreateTexture<Texture2D>(
                    image.GetFormat(), image.GetWidth(), image.GetHeight(), image.PremultipliedAlpha);
                texture.SetData(image.GetData());
                return texture;
            }
        }

        /// <summary>
        /// A frames description (binary or JSON) names its texture; a plain image is a sheet of one
        /// frame.
        /// </summary>
        private static SpriteFrameSheet ReadSpriteFrameSheet(ContentReader reader, object instance)
        {
            var provider = reader.ContentManager.ContentProviderFactory.GetSpriteFramesProvider(reader.BaseStream);
            Texture2D texture;
            SpriteFrame[] frames;
            if (provider != null)
            {
                frames = provider.GetSpriteFrames();
                var rectangles = new Rectangle[frames.Length];
                for (int i = 0; i < frames.Length; i++)
                    rectangles[i] = frames[i].sourceRectangle;
                texture = LoadTexture(reader, provider.TextureName, rectangles);
            }
            else
            {
                texture = ReadTexture(reader, null);
                if (texture == null)
                    return null;
                frames = new[] {
                    new SpriteFrame(new Rectangle(0, 0, texture.Width, texture.Height), new Point(0, 0), texture.Width, texture.Height)
                };
            }
            return new SpriteFrameSheet(texture, frames);
        }

        private static AbstractGlyphMap ReadGlyphMap(ContentReader reader, object instance)
        {
            var provider = reader.ContentManager.ContentProviderFactory.GetGlyphMapProvider(reader.BaseStream);
            if (provider == null)
                return null;
            var rectangles = new List<Rectangle>();
            foreach (var glyph in provider.Glyphs.Values)
                rectangles.Add(glyph._frame.sourceRectangle);
            var texture = LoadTexture(reader, provider.TextureName, rectangles.ToArray());
            return new BitmapGlyphMap(reader.ContentManager.Game.GraphicsDevice, provider, texture);
        }

        /// <summary>
        /// The texture a description names; a blank one covering the rectangles when it can't be
        /// loaded.
        /// </summary>
        private static Texture2D LoadTexture(ContentReader reader, string name, Rectangle[] rectangles)
        {
            var manager = reader.ContentManager;
            Texture2D texture = name == null ? null : manager.Load<Texture2D>(manager.MakeAssetPath(reader.ResourceInfo.Name, name));
            if (texture != null)
                return texture;
            int width = 1, height = 1;
            foreach (var r in rectangles)
            {
                width = Math.Max(width, r.X + r.Width);
                height = Math.Max(height, r.Y + r.Height);
            }
            texture = manager.Game.GraphicsDevice.CreateTexture<Texture2D>(SurfaceFormat.Rgba8888, width, height, true);
            var blank = new BitmapImage(width, height, SurfaceFormat.Rgba8888, true, new byte[width * height * 4], width * height * 4);
            using (blank)
                texture.SetData(blank.GetData());
            return texture;
        }

        private static SoundEffect ReadSoundEffect(ContentReader reader, object instance)
        {
            var provider = reader.ContentManager.ContentProviderFactory.GetSoundProvider(reader.BaseStream);
            if (provider == null)
                return null;
            return reader.ContentManager.Platform.AudioManager.CreateSoundEffect(
                provider.GetData(), provider.GetChannelsNum(), provider.GetBitsPerSample(), provider.GetSampleRate());
        }
    }
}
