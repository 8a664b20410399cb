/*
 * Wraps a scene loaded from content into a screen object. The path constructor builds its own
 * hierarchical content manager over a folder of the assets zip, while the other constructors use a
 * shared manager passed in. Load, or LoadAsync on the thread pool, runs once: it loads the scene
 * resource by name, builds its root object under a new container scene, then calls the
 * InitializeComponents hook, initializes the scene and calls OnInitialized. Dispose disposes the
 * container scene and the content manager, unless that manager is the shared one.
 */
using System;
using System.Threading.Tasks;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using NLog;
using Slots.Common;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;
using Slots.Common.Navigation;
using Evtero.Storage;

namespace BrivaRix.Common.Screens
{
    public class Screen : ViewContextImpl, IScreen
    {
        protected IContentManager _contentManager;
        protected SceneBuilder _sceneBuilder;
        protected SceneObject _sceneObject;
        /// <summary>
        /// Container that holds _sceneObject as its child; this is what SceneObject and the
        /// implicit conversion return.
        /// </summary>
        protected SceneObject _scene;
        protected string _sceneName;
        /// <summary>
        /// Set only after every load step succeeds, so a Load that threw leaves it false and a
        /// later call starts over from LoadScene.
        /// </summary>
        private bool _initialized;

        private static readonly NLog.Logger Log = LogManager.GetCurrentClassLogger();

        public override SceneObject SceneObject
        {
            get { return _scene; }
        }

        public IContentManager ContentManager
        {
            get { return _contentManager; }
        }

        public static implicit operator SceneObject(Screen screen)
        {
            return screen.SceneObject;
        }

        protected readonly SoundManager _soundManager = Static.SoundManager;

        public Screen()
        {
        }

        public Screen(string path, string sceneName, IHierarchicContentManager commonContentManager = null) : base(Static.Game.ComponentManager)
        {
            var game = Static.Game;
            // Appending "/" makes the storage root the folder named by path inside the assets zip;
            // commonContentManager may be null.
            _contentManager = new HierarchicContentManager(commonContentManager, game, new ZipFileStorage(Static.ResourceManager.AssetsZipFile, path + "/"));
            _sceneName = sceneName;
        }

        [Obsolete("Not used anymore, cuz this construcor use Static.Game")]
        public Screen(IContentManager sharedContentManager, string sceneName) : base(Static.Game.ComponentManager)
        {
            _contentManager = sharedContentManager;
            // Recording the manager as shared makes Dispose(bool) skip disposing it.
            _sharedContentManager = sharedContentManager;
            _sceneName = sceneName;
        }

        public Screen(IContentManager sharedContentManager, string sceneName, IComponentManager componentManager) : base(componentManager)
        {
            _contentManager = sharedContentManager;
            _sharedContentManager = sharedContentManager;
            _sceneName = sceneName;
        }

        public void Dispose()
        {
            Log.Trace(">> Screen '{0} disposed", GetType().Name);
            if (_scene != null) _scene.Dispose();
            Dispose(true);
        }

        #region Loading/Initializing

        public Task LoadAsync()
        {
            // Load runs on a thread-pool thread, and any exception it throws surfaces through the
            // returned task.
            return Task.Run(() => Load());
        }

        public void Load()
        {
            try
            {
                if (!_initialized)
                {
                    Log.Trace(">> Screen '{0} loading...", GetType().Name);
                    LoadScene();
                    InitializeComponents();
                    _scene.Initialize();
                    OnInitialized();
                    _initialized = true;
                    Log.Trace(">> Screen '{0} loading COMPLETED", GetType().Name);
                }
            }
            catch
            {
                // If the game was disposed while loading, the failure is reported as
                // GameDisposedException instead of the original exception.
                if (Static.Game.IsDisposed) throw new GameDisposedException();
                throw;
            }
        }

        protected virtual void OnInitialized()
        {
        }

        readonly static FastString RootObjectId = FastString.Make("root");

        protected IContentManager _sharedContentManager;

        protected virtual void InitializeComponents()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            // Reference comparison. The path constructor leaves _sharedContentManager null, so the
            // manager it created is disposed here.
            if (_contentManager != null && _contentManager != _sharedContentManager)
            {
                _contentManager.Dispose();
            }
        }

        private void LoadScene()
        {
            var game = Static.Game;
            SceneResource sceneResource;
            using (StopwatchHelper.Profile(string.Format("{0} loading in content manager", GetType().Name), Log.Trace))
            {
                _sceneBuilder = new SceneBuilder(game, _contentManager);
                _sceneBuilder.AudioManager = _soundManager.AudioManager;
                sceneResource = _contentManager.Load<SceneResource>(_sceneName);
            }

            // A null load result becomes a ResourceException naming the scene.
            if (sceneResource == null) throw new ResourceException(string.Format("Resource '{0}' couldn't be loaded", _sceneName));
            using (StopwatchHelper.Profile(string.Format("{0} scene building", GetType().Name), Log.Trace))
            {
                _sceneObject = _sceneBuilder.BuildSceneObject<SceneObject>(RootObjectId, sceneResource);
            }

            _scene = new SceneObject(game, _contentManager);
            _scene.AddChild(_sceneObject);
            // Centering acts on the built root's model and happens only when a subclass overrides
            // PreserveAspectRation to return true.
            if (PreserveAspectRation) Static.DeviceScreen.CenterScreenInLobby(_sceneObject.Model, game);
        }

        protected virtual bool PreserveAspectRation
        {
            get { return false; }
        }
        #endregion
        protected static void ChangeCoinPosition(SceneObject coin, Vector2D coinOriginalPosition, TextSceneObject coinRelatedText)
        {
            // Offset is half the unused width of the text box. For example, a box width of 200 and
            // a text width of 120 give 80 / 2 = 40, so the coin moves 40 to the right of its
            // original X. Text wider than the box gives a negative offset, which is clamped to 0.
            int offset = coinRelatedText.Model.Size.Width - coinRelatedText.TextLineRenderer.TextSize.Width;
            offset /= 2;
            if (offset < 0) offset = 0;
            coin.Model.Position = new Vector2D(coinOriginalPosition.X + offset, coinOriginalPosition.Y);
        }
    }
}
