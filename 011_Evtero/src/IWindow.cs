using System;

namespace Evtero
{
    /// <summary>
    /// The game's window and its frame loop: once Run, UpdateFrame and then RenderFrame are raised
    /// each frame on the game thread, until Pause; Resume goes on.
    /// </summary>
    public interface IWindow : IDisposable
    {
        event Action UpdateFrame;
        event Action RenderFrame;

        /// <summary>Frames are 60 a second divided by this.</summary>
        uint RefreshRateDivider { get; }

        bool KeepScreenOn { set; }

        bool Fullscreen { set; }

        void Run();

        void Pause();

        void Resume();
    }
}
