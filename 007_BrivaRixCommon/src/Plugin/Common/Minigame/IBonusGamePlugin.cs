using System;
using BrivaRix.Common.Screens.Plugin;

namespace Plugin.Common.Minigame
{
    /// <summary>
    /// A bonus game a slot won, played over the slot until it asks to close.
    /// </summary>
    public interface IBonusGamePlugin : IPlugin
    {
        event EventHandler<BonusGameShareEventArgs> ShareBonusGame;

        /// <summary>
        /// The host is about to destroy the game before it ended (the stage unloads).
        /// </summary>
        void WillBeDestroyed();
    }
}
