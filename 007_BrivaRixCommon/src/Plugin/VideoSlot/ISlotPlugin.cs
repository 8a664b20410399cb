using System;
using System.Threading.Tasks;
using BrivaRix.Common.Screens.Plugin;
using Plugin.Common.Minigame;
using Plugin.Common.Slot.Events;
using Plugin.Common.VideoSlot;
using Plugin.MiniGame;
using ReelsEngine;

namespace Plugin.VideoSlot
{
    /// <summary>
    /// A slot machine as a plugin: what it asks of its host (bonus games, coins, popups) and what it
    /// tells it (spins, wins, level-ups).
    /// </summary>
    public interface ISlotPlugin : IPlugin
    {
        event EventHandler<MiniGameEventArgs> StartBonusGameRequest;

        event EventHandler<BuyCoinsEventArgs> BuyCoinsHandler;

        event EventHandler<FreeSpinsEventArgs> FreeSpinsPopupClosed;

        event EventHandler<GiftsFreeSpinsEventArgs> GiftsPopupObtained;

        event EventHandler<ScatterEventArgs> ScatterPopupClosed;

        event Action<ExtraWinType, LevelChangedEventArgs> ExtraWinGained;

        event Action FreeXpBigWinReceived;

        event Action SpinPressed;

        event Action<Awaiter<bool>, LevelChangedEventArgs> LevelChanged;

        /// <summary>
        /// The bonus game the slot asked for is over (or was not played); the slot goes on.
        /// </summary>
        void MinigameFinished();

        /// <summary>
        /// Asks the slot for a bonus game it left unfinished; null when there is none.
        /// </summary>
        Task<StartParams> TryRestoreBonusGame();
    }
}
