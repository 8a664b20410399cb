using System;

namespace Evtero
{
    /// <summary>A clock that raises one pulse per game frame.</summary>
    public interface IFramePulse
    {
        event Action<GameTime> FramePulsate;
    }
}
