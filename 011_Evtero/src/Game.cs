using Evtero.Content;
using Evtero.Graphics;

namespace Evtero
{
    /// <summary>The game, running on the platform that created it.</summary>
    public class Game
    {
        private ContentManager _contentManager;

        public Game(IPlatform platform)
        {
            Platform = platform;
        }

        public IPlatform Platform { get; private set; }

        public IGraphicsDevice GraphicsDevice
        {
            get { return Platform.GraphicsDevice; }
        }

        public IContentProvidersFactory ContentProvidersFactory
        {
            get { return Platform.ContentProviderFactory; }
        }

        /// <summary>The game's assets, made when first asked for.</summary>
        public ContentManager ContentManager
        {
            get { return _contentManager ?? (_contentManager = new ContentManager(this)); }
        }
    }
}
