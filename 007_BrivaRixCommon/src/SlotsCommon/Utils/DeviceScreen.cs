using System;
using Evtero;
using Evtero.Scene;

namespace Slots.Common.Utils
{
    /// <summary>
    /// The screen the game draws on: its size, its shape and the coordinate systems the lobby and
    /// the slots are laid out in, which are the graphics device's. Scenes made for a 4:3 screen
    /// (the "iPad" layout) and for wider screens carry the aspect name in their file names.
    /// </summary>
    public class DeviceScreen
    {
        /// <summary>
        /// Screens narrower than this width-to-height ratio take the 4:3 layout.
        /// </summary>
        private const float WideScreenRatio = 1.45f;

        /// <summary>
        /// A first Kindle Fire, set by the host at start-up: its screen reports the height of the
        /// soft key bar as its own, so slot positions need fixing there.
        /// </summary>
        public static bool IsAmazonKindle1stGen { get; set; }

        /// <summary>
        /// The display in pixels, landscape (the wider side first); while the game has no adapter,
        /// the size of the graphics device's coordinate system.
        /// </summary>
        public Size ScreenSize
        {
            get
            {
                var game = Evtero.Static.Game;
                var adapter = game != null && game.Platform != null ? game.Platform.DefaultGraphicsAdapter : null;
                var size = adapter != null ? adapter.ScreenSize : Size.Empty;
                if (size.Width == 0 || size.Height == 0)
                {
                    var system = LobbyCoordinateSystem;
                    size = new Size(system.Width, system.Height);
                }
                return size.Width >= size.Height ? size : new Size(size.Height, size.Width);
            }
        }

        /// <summary>
        /// The rectangle the lobby, its panels and popups are placed in.
        /// </summary>
        public Rectangle LobbyCoordinateSystem
        {
            get
            {
                var game = Evtero.Static.Game;
                return game != null && game.GraphicsDevice != null ? game.GraphicsDevice.CoordinateSystem : default(Rectangle);
            }
        }

        /// <summary>
        /// The rectangle a slot machine is laid out in: the lobby's.
        /// </summary>
        public Rectangle SlotCoordinateSystem
        {
            get { return LobbyCoordinateSystem; }
        }

        /// <summary>
        /// A 4:3-like screen, which takes the 4:3 layout.
        /// </summary>
        public bool IsIPad
        {
            get
            {
                var size = ScreenSize;
                return size.Height > 0 && (float)size.Width / size.Height < WideScreenRatio;
            }
        }

        public bool NeedFixPosition
        {
            get { return IsAmazonKindle1stGen; }
        }

        /// <summary>
        /// Puts the aspect name of this screen, "4x3" or "16x9", in place of {0}: "scene{0}.object"
        /// gives "scene16x9.object" on a wide screen.
        /// </summary>
        public string CreateAspectSpecificName(string format)
        {
            return string.Format(format, IsIPad ? "4x3" : "16x9");
        }

        /// <summary>
        /// Centres a popup in the lobby: the screen's root turns about the lobby's centre (so a
        /// scaling animation grows from there), and the popup's scene sits in the middle of it.
        /// </summary>
        public void CenterPopupInLobby(SceneObjectModel screenModel, SceneObjectModel popupModel)
        {
            var lobby = LobbyCoordinateSystem;
            screenModel.Origin = new Vector2D(lobby.X + lobby.Width * 0.5f, lobby.Y + lobby.Height * 0.5f);
            screenModel.Position = screenModel.Origin;
            popupModel.Position = new Vector2D(lobby.X + (lobby.Width - popupModel.Size.Width) * 0.5f,
                lobby.Y + (lobby.Height - popupModel.Size.Height) * 0.5f);
        }

        /// <summary>
        /// Centres a full screen scene made for another aspect in the lobby.
        /// </summary>
        public void CenterScreenInLobby(SceneObjectModel screenModel, Game game)
        {
            var lobby = game.GraphicsDevice.CoordinateSystem;
            screenModel.Position = new Vector2D(lobby.X + (lobby.Width - screenModel.Size.Width) * 0.5f,
                lobby.Y + (lobby.Height - screenModel.Size.Height) * 0.5f);
        }
    }
}
