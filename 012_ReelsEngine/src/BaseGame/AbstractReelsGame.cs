/*
 * Holds the game config, fixed at construction, and the environment. CreateGame stores the
 * environment before it calls the subclass's CreateGameLogic, so that logic can already read
 * GameEnvironment.
 */
using Evtero;
using ReelsEngine.BaseGame.Config;

namespace ReelsEngine.BaseGame
{
    public abstract class AbstractReelsGame
    {
        public AbstractReelsGame (IGameConfig gameConfig)
        {
            GameConfig = gameConfig;
        }

        protected abstract void CreateGameLogic();

        protected virtual void CreateGame(GameEnvironment environment)
        {
            this.GameEnvironment = environment;
            CreateGameLogic();
        }

        public GameEnvironment GameEnvironment { get; set; }
        public IGameConfig GameConfig { get; private set; }

    }
}
