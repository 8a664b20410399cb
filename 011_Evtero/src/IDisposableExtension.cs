using System;
using System.Runtime.CompilerServices;

namespace Evtero
{
    /// <summary>
    /// Reference counting for shared disposables. An object starts with one reference, its
    /// creator's; AddReference takes another and Release gives one back, disposing the object when
    /// the last is gone.
    /// </summary>
    public static class IDisposableExtension
    {
        sealed class Counter
        {
            public int References = 1;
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

        public static void Release(this IDisposable disposable)
        {
            if (disposable == null)
                return;
            var counter = counters.GetValue(disposable, d => new Counter());
            bool last;
            lock (counter)
                last = --counter.References == 0;
            if (last)
            {
                counters.Remove(disposable);
                disposable.Dispose();
            }
        }
    }
}
