using System.Threading.Tasks;

namespace BrivaRix.Common.Stages.Transitions.Manager
{
    /// <summary>
    /// Work the stage manager does when it leaves one stage for another, once the next stage is
    /// loaded and running.
    /// </summary>
    public abstract class TransitionBase
    {
        /// <summary>
        /// Whether this transition goes with leaving <paramref name="from"/> for <paramref name="to"/>.
        /// </summary>
        public abstract bool Matches(StageBase from, StageBase to);

        public abstract Task Run();
    }
}
