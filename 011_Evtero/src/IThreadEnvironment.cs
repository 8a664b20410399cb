using System.Threading;

namespace Evtero
{
    /// <summary>A thread that work can be posted to, such as the game thread.</summary>
    public interface IThreadEnvironment
    {
        SynchronizationContext SynchronizationContext { get; }

        int ManagedThreadID { get; }
    }
}
