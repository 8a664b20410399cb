using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;
using Evtero;

namespace BrivaRix.Tests
{
    /// <summary>
    /// The game thread is the test's thread: work posted or sent from another thread waits until
    /// the test runs it, as the game's own thread runs it at the next frame.
    /// </summary>
    sealed class GameThread : SynchronizationContext, IThreadEnvironment
    {
        readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        public int ManagedThreadID { get; } = Environment.CurrentManagedThreadId;

        public SynchronizationContext SynchronizationContext => this;

        public IPlatform Platform => new TestPlatform { GameThreadEnvironment = this };

        public override void Post(SendOrPostCallback d, object state) => work.Add(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Environment.CurrentManagedThreadId == ManagedThreadID)
            {
                d(state);
                return;
            }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { d(state); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public void RunPending()
        {
            while (work.TryTake(out var action))
                action();
        }

        /// <summary>Runs what was posted until done() holds; false on timeout.</summary>
        public bool RunUntil(Func<bool> done, TimeSpan timeout)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.Elapsed > timeout)
                    return false;
                if (work.TryTake(out var action, 10))
                    action();
            }
            return true;
        }
    }
}
