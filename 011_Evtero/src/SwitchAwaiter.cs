using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Evtero
{
    /// <summary>
    /// Awaits a SynchronizationContext: the code after the await runs on that context, at once when
    /// already there, otherwise posted to it.
    /// </summary>
    public class SwitchAwaiter : INotifyCompletion
    {
        readonly SynchronizationContext context;

        public SwitchAwaiter(SynchronizationContext context)
        {
            this.context = context;
        }

        public bool IsCompleted
        {
            get { return ReferenceEquals(context, SynchronizationContext.Current); }
        }

        public void OnCompleted(Action continuation)
        {
            context.Post(o => continuation(), null);
        }

        public void GetResult()
        {
        }
    }
}
