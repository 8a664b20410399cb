using System;
using System.Threading;
using System.Threading.Tasks;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2;
using Evtero.SceneV2.Resource;
using Evtero.SceneV2.Widgets;
using Slots.Common.Cache;
using Slots.Common.Exceptions;
using Slots.Common.Lobby.Model.InApp;
using Slots.Common.Navigation;

namespace BrivaRix.Common.Stages.Lobby.InApp
{
    /// <summary>
    /// An in-app message as a popup: its picture from the web in the "Image" frame of the popup
    /// scene, with the "OkBtn" that closes it with true (the message's action is wanted) and the
    /// "CloseBtn" and back that close it with false.
    /// </summary>
    public class InAppMessagePopup : InAppMessage, ISceneObjectHolder
    {
        private const string SceneName = "sceneInAppMessage.object";

        private SceneObject _scene;
        private bool _imageLoaded = true;

        public event Action<bool> Close = delegate { };

        public InAppMessagePopup(MessageItem message, CacheManager streamManager)
            : base(message, streamManager)
        {
        }

        public SceneObject SceneObject
        {
            get { return _scene; }
        }

        /// <summary>
        /// Fetches the picture into the cache, so the popup shows it at once later.
        /// </summary>
        public Task DownloadHeaderImageAsync()
        {
            return Task.Run(() =>
            {
                using (var stream = _contentManager.OpenStream(_message.url))
                {
                    _imageLoaded = stream != null;
                }
            });
        }

        /// <summary>
        /// Fetches the picture and builds the popup; false when the picture could not be had, and
        /// then there is nothing to show.
        /// </summary>
        public async Task<bool> LoadAsync(CancellationToken cancellationToken)
        {
            await DownloadHeaderImageAsync();
            cancellationToken.ThrowIfCancellationRequested();
            if (!_imageLoaded)
            {
                return false;
            }
            if (_scene == null)
            {
                await Task.Run(() => BuildScene());
            }
            return true;
        }

        private void BuildScene()
        {
            var game = Static.Game;
            var contentManager = Static.ResourceManager.GetPopupContentManager();
            var sceneResource = contentManager.Load<SceneResource>(SceneName);
            if (sceneResource == null)
            {
                throw new ResourceException(string.Format("Resource '{0}' couldn't be loaded", SceneName));
            }
            var builder = new SceneBuilder(game, contentManager);
            builder.AudioManager = Static.SoundManager.AudioManager;
            var popup = builder.BuildSceneObject<SceneObject>(FastString.Make("root"), sceneResource);

            var image = popup.FindById<SceneObject>(FastString.Make("Image"));
            _sprite.Model.Position = new Vector2D(image.Model.Size.Width * 0.5f, image.Model.Size.Height * 0.5f);
            image.AddChild(_sprite);

            var okButton = popup.FindById<Button>(FastString.Make("OkBtn"));
            var closeButton = popup.FindById<Button>(FastString.Make("CloseBtn"));
            Static.SoundManager.Subscribe(okButton);
            Static.SoundManager.Subscribe(closeButton);
            okButton.Clicked += () => Close(true);
            closeButton.Clicked += () => Close(false);

            var scene = new SceneObject(game, contentManager);
            scene.AddChild(popup);
            Static.DeviceScreen.CenterPopupInLobby(scene.Model, popup.Model);
            _scene = scene;
        }

        protected override void OnHttpContentManagerResourceLoadFailed(string resourceName)
        {
            _imageLoaded = false;
        }

        public bool OnNavigateBack()
        {
            Close(false);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (_scene != null)
            {
                _scene.Dispose();
                _scene = null;
            }
        }
    }
}
