using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using MinigameEngine.Infrastructure.Interface;

namespace Plugin.MiniGame
{
    /// <summary>
    /// The bonus game's rounds' scenes, read from the machine's package and built on the game.
    /// </summary>
    public class MiniGameResourceManager : IResourceManager
    {
        private readonly Game _game;
        private readonly IContentManager _contentManager;

        public MiniGameResourceManager(Game game, IContentManager contentManager)
        {
            _game = game;
            _contentManager = contentManager;
        }

        public SceneObject BuildScene(SceneResource source)
        {
            return new SceneBuilder(_game, _contentManager).BuildSceneObject<SceneObject>("root", source);
        }

        public SceneResource LoadResource(string sceneFile)
        {
            return _contentManager.Load<SceneResource>(sceneFile);
        }

        public SceneObject LoadScene(string sceneFile, string key = "root")
        {
            return new SceneBuilder(_game, _contentManager).BuildSceneObject<SceneObject>(key, LoadResource(sceneFile));
        }

        /// <summary>
        /// A scene file's resource stays with the package's content, which the game lets go as a whole.
        /// </summary>
        public void Clear(string sceneFile)
        {
        }

        public void Clear(SceneObject sceneFile)
        {
            sceneFile.Dispose();
        }
    }
}
