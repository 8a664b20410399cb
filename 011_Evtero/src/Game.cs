namespace Evtero
{
    /// <summary>The game, running on the platform that created it.</summary>
    public class Game
    {
        public Game(IPlatform platform)
        {
            Platform = platform;
        }

        public IPlatform Platform { get; private set; }
    }
}
