/*
 * Top-level minigame contract. Start takes the first next-round message and an optional message
 * sequence, and ProceedMessage feeds later messages with its forse flag. Events report a loaded
 * round, a ready round, user selections and the end of the game. CurrentRound, CurrentRoundIndex,
 * LastRoundIndex and IsBusy expose progress.
 */
using System;
using System.Collections.Generic;
using MinigameEngine.Infrastructure.Messaging;

namespace MinigameEngine.Infrastructure.Interface
{
    public interface IMiniGame : IDisposable
    {
        event EventHandler<RoundReadyEventArgs> OnRoundReady;
        event EventHandler<IGameMessage> OnGameEnded;
        event EventHandler<SelectionEventArgs> OnUserSelection;
        event EventHandler OnRoundLoaded;

        IRound CurrentRound { get; }
        int CurrentRoundIndex { get; }
        int LastRoundIndex { get; }

        void Start(INextRoundMessage initMessage, IEnumerable<IMessageCore> messages=null);
        void Stop();
        void Pause(bool pause);

        void ProceedMessage(IMessageCore message, bool forse = false);
        void LoadRound(INextRoundMessage initMessage);
        SelectionInfo GetSelectionInfo(int i);
        bool IsBusy { get; }
    }
}
