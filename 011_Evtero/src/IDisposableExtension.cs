using System;
using System.Runtime.CompilerServices;

namespace Evtero
{
    /// <summary>
    /// Reference counting for shared disposables. An object starts with no reference: each holder
    /// takes one with AddReference and gives it back with Release, and the object is disposed when
    /// none is left (so Release on an object nobody took a reference on disposes it).
    /// </summary>
    public static class IDisposableExtension
    {
        sealed class Counter
        {
            public int References;
        }

        static readonly ConditionalWeakTable<IDisposable, Counter> counters = new ConditionalWeakTable<IDisposable, Counter>();

        public static void AddReference(this IDisposable disposable)
        {
            if (disposable == null)
                return;
            var counter = counters.GetValue(disposable, d => new Counter());
            lock (counter)
                counter.References++;
        }

        /// <summary>
        /// Takes a reference as AddReference does and hands the object back, for a holder that keeps
        /// it in a field of its own type.
        /// </summary>
        public static T AddReference<T>(this T disposable) where T : IDisposable
        {
            AddReference((IDisposable)disposable);
            return disposable;
        }

        public static void Release(this IDisposable disposable)
        {
            if (disposable == null)
                return;
            var counter = counters.GetValue(disposable, d => new Counter());
            bool last;
            lock (counter)
                last = --counter.References <= 0;
            if (last)
            {
                counters.Remove(disposable);
                disposable.Dispose();
            }
        }
    }
}
