using System;
using Plugin.MiniGame;

namespace Plugin.Common.Minigame
{
    /// <summary>
    /// A slot asks its host to start a bonus game; IsNeedReplayBonus marks a replay the player bought.
    /// </summary>
    public class MiniGameEventArgs : EventArgs
    {
        public MiniGameEventArgs(StartParams startParams)
        {
            StartParams = startParams;
        }

        public StartParams StartParams { get; private set; }

        public bool IsNeedReplayBonus { get; set; }
    }
}
