using System;
using Plugin.MiniGame;

namespace Plugin.Common.Minigame
{
    /// <summary>
    /// A plugin asks its host to close it. A forced close leaves the whole stage; StartParams, when
    /// set, is a bonus game to start again at once (a replay bought).
    /// </summary>
    public class CloseRequestEventArgs : EventArgs
    {
        public CloseRequestEventArgs(bool isForceClose)
        {
            IsForceClose = isForceClose;
        }

        public bool IsForceClose { get; private set; }

        public StartParams StartParams { get; set; }
    }
}
