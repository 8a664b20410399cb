/*
 * Defines a disposable step that begins on Start and raises Done when it finishes, plus
 * GroupWaitType with All, First and Any.
 */
using System;

namespace MinigameEngine.Infrastructure.Executor.OnceExecute
{
    public enum GroupWaitType
    {
        All,
        First,
        Any
    }

    public interface IOnceExecute : IDisposable
    {
        event EventHandler Done;
        bool IsInitial { get; }
        string SharedArea { get; set; }
        void Start();
    }
}
