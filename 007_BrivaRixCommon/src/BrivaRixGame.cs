using Evtero;
using Slots.Common;
using Slots.Common.Utils;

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
            DeviceScreen = new DeviceScreen();
        }

        /// <summary>
        /// The screen the game draws on and the coordinate systems of the lobby and the slots.
        /// </summary>
        public DeviceScreen DeviceScreen { get; private set; }
    }
}
