/*
 * Provides a per-frame Update plus Pause and Resume hooks for the game lifecycle.
 */
using Evtero;

namespace BrivaRix.Common.Stages
{
    public interface IGameListener
    {
        void Update(GameTime time);
        void Pause();
        void Resume();
    }
}
