using Slots.Common.DeveloperTools;
using Slots.Common;

namespace BrivaRix.Common.DeveloperTools
{
    /// <summary>
    /// Global access point to the current dev tools instance.
    /// </summary>
    public static class Dev
    {
        private static IGameDevTools _devTools;

        /// <summary>
        /// Setups reference
        /// </summary>
        /// Set or null to unset reference
        public static void Initialize(IGameDevTools devTools)
        {
            _devTools = devTools;
        }
        
        /// <summary>
        /// Gets the dev tools reference.
        /// </summary>
        public static IGameDevTools Instance
        {
            get { return _devTools; }
        }
    }
}
