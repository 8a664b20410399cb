using System;
using BrivaRix.Common.Screens.Plugin;
using Plugin.Common.VideoSlot;

namespace Plugin.Common.Minigame
{
    /// <summary>
    /// A bonus game a slot won, played over the slot until it asks to close.
    /// </summary>
    public interface IBonusGamePlugin : IPlugin
    {
        event EventHandler<BonusGameShareEventArgs> ShareBonusGame;

        /// <summary>
        /// The game ended and, as the pay-to-replay feature is on, its replay is offered before its
        /// own end shows.
        /// </summary>
        event EventHandler<PayToPlayBonusGameEventArgs> PayToPlayBonusGame;

        /// <summary>
        /// The host is about to destroy the game before it ended (the stage unloads).
        /// </summary>
        void WillBeDestroyed();
    }
}
