using Evtero;
using Evtero.Scene;
using MinigameEngine.Infrastructure.Interface;

namespace Plugin.MiniGame
{
    /// <summary>
    /// Places the bonus game's round scenes in the coordinate system the slot was laid out in.
    /// </summary>
    public class MiniGameCommonService : ICommonService
    {
        private readonly Rectangle _coordinateSystem;

        public MiniGameCommonService(Rectangle coordinateSystem)
        {
            _coordinateSystem = coordinateSystem;
        }

        /// <summary>
        /// Popup rounds draw over the scene rounds, whose draw orders count from 1 up.
        /// </summary>
        public int FooterDrawOrder
        {
            get { return 100; }
        }

        public void CenterSceneFullPosition(SceneObject roundScene, Game game)
        {
            var size = roundScene.Model.Size;
            roundScene.Model.Position = new Vector2D(_coordinateSystem.X + (_coordinateSystem.Width - size.Width) / 2f,
                _coordinateSystem.Y + (_coordinateSystem.Height - size.Height) / 2f);
        }

        public void CenterScene(SceneObject roundScene, Game game)
        {
            roundScene.Model.Position = new Vector2D(_coordinateSystem.X + (_coordinateSystem.Width - roundScene.Model.Size.Width) / 2f,
                roundScene.Model.Position.Y);
        }

        /// <summary>
        /// A round that is not centred keeps the top of the coordinate system.
        /// </summary>
        public void FixSlotCoordinateSystemPosition(SceneObject roundScene)
        {
            if (roundScene.Model.Position.Y < _coordinateSystem.Y)
                roundScene.Model.Position = new Vector2D(roundScene.Model.Position.X, _coordinateSystem.Y);
        }
    }
}
