/*
 * Popup that logs its concrete type name when created and centres itself horizontally on the lobby
 * area.
 */
using Evtero;
using Evtero.Content;

namespace BrivaRix.Common.Screens.Popups
{
    public class InnerPopup<T> : Popup<T>
    {
        public InnerPopup(string path, string sceneName, IHierarchicContentManager commonContentManager = null) :
            base(path, sceneName, commonContentManager)
        {
            Log.Info("Created {0}", GetType().Name);
        }

        public InnerPopup(IContentManager sharedContentManager, string sceneName) : base(sharedContentManager, sceneName)
        {
            Log.Info("Created {0}", GetType().Name);
        }
        protected override void CenteredPopUp()
        {
            var lobbyRect = Static.DeviceScreen.LobbyCoordinateSystem;
            SceneObject.Model.Origin = new Vector2D(lobbyRect.Width * 0.5f, lobbyRect.Height * 0.5f);
            SceneObject.Model.Position = SceneObject.Model.Origin;

            var lobbyscreenOriginX = lobbyRect.Width * 0.5f;
            var popupSizeHalfX = _sceneObject.Model.Size.Width * 0.5f;

            // Y stays at half the lobby height, while X is reset so the popup's left edge sits
            // half its width left of centre: a lobby width of 1000 and a popup width of 400 give X
            // = 500 - 200 = 300.
            _sceneObject.Model.Position = new Vector2D(lobbyscreenOriginX - popupSizeHalfX, _sceneObject.Model.Position.Y);
        }
    }
}
