using Evtero;
using Slots.Common;

namespace BrivaRix.Common
{
    /// <summary>
    /// The program's game, made by the activity once its platform is ready.
    /// </summary>
    public class BrivaRixGame : SlotsGame
    {
        public BrivaRixGame(IPlatform platform)
            : base(platform)
        {
        }
    }
}
