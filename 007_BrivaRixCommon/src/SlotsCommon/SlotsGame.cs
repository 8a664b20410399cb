using Evtero;

namespace Slots.Common
{
    /// <summary>
    /// The slots game on the engine: what the slot machines, mini games and bindings are handed
    /// as their game.
    /// </summary>
    public class SlotsGame : Game
    {
        public SlotsGame(IPlatform platform)
            : base(platform)
        {
        }
    }
}
