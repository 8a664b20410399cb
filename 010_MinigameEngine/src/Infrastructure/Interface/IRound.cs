/*
 * One minigame round bound to a scene file. Load attaches a scene and a round message, Start,
 * Pause and Stop(cleanup) drive the round, and ProceedMessage feeds it further messages. The start
 * and finish animations each take a round message. It raises OnEnded, OnFihished and
 * OnSendMessage.
 */
using System;
using MinigameEngine.Infrastructure.Enums;
using MinigameEngine.Infrastructure.Messaging;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Interface
{
    public interface IRound : IDisposable
    {
        event EventHandler OnEnded;
        event EventHandler<IGameMessage> OnFihished;
        event EventHandler<IGameMessage> OnSendMessage;

        SceneObject Scene { get; }
        string SceneFile { get; }
        SceneAlign SceneAlign { get;  }
        RoundType Type { get; }
        /// <summary>
        /// Return is a RoundReturn flags value, so TotalWin | Picks, which is 3, is a valid result.
        /// </summary>
        RoundReturn Return { get; }
        bool IsStarted { get; }
        bool Jump { get; }
        double DimPercent { get; }

        void Load(SceneObject scene, IRoundMessage message);
        void Unload();
        void ProceedMessage(IRoundMessage message);
        void Pause();
        void Start();
        void Stop(bool cleanup);
        void PlayFinishAnimation(IRoundMessage message);
        void PlayStartAnimation(IRoundMessage message);
        SelectionInfo GetSelectionInfo();
    }
}
