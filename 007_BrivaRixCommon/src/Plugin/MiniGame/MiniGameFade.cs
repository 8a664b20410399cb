using Evtero;
using Evtero.Scene;
using MinigameEngine.Infrastructure.Interface;

namespace Plugin.MiniGame
{
    /// <summary>
    /// The layer that dims the bonus game's scene under a popup round.
    /// </summary>
    public class MiniGameFade : IFadeElement
    {
        private readonly FadeSceneObject _fade;

        public MiniGameFade(Game game)
        {
            _fade = new FadeSceneObject(game, null);
        }

        public int DrawOrder
        {
            get { return _fade.DrawOrder; }
            set { _fade.DrawOrder = value; }
        }

        public float Fade
        {
            get { return _fade.Fade; }
            set { _fade.Fade = value; }
        }

        public SceneObject SceneElement
        {
            get { return _fade; }
        }

        public void Dispose()
        {
            _fade.Dispose();
        }
    }
}
