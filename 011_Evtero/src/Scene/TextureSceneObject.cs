using Evtero.Content;
using Evtero.Graphics;

namespace Evtero.Scene
{
    /// <summary>
    /// Scene node that draws, stretched over its size, the texture an
    /// <see cref="IContentProducer{T}"/> of textures gives it (content slot 0), such as a
    /// render target.
    /// </summary>
    public class TextureSceneObject : SceneObject, IContentConsumer
    {
        private readonly TextureRenderer _renderer = new TextureRenderer();
        private IContentProducer<Texture2D> _producer;

        public TextureSceneObject()
        {
        }

        public TextureSceneObject(Game game, IContentManager manager)
            : base(game, manager)
        {
        }

        public Texture2D Texture
        {
            get { return _renderer.Texture; }
            set { _renderer.Texture = value; }
        }

        /// <summary>
        /// Only slot 0, for a producer of textures; it gives its texture now, if it has one, and
        /// again whenever it is ready.
        /// </summary>
        public IContentProducer this[int index]
        {
            set
            {
                if (index != 0)
                    return;
                if (_producer != null)
                    _producer.ContentReady -= OnContentReady;
                _producer = value as IContentProducer<Texture2D>;
                if (_producer != null)
                {
                    _producer.ContentReady += OnContentReady;
                    if (_producer.Content != null)
                        OnContentReady(_producer.Content);
                }
            }
        }

        private void OnContentReady(Texture2D texture)
        {
            Texture = texture;
        }

        protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
        {
            return _renderer.Draw(renderParams.worldPosition, renderParams.origin, renderParams.worldTransform,
                renderParams.worldColor, renderParams.size, manager);
        }
    }
}
