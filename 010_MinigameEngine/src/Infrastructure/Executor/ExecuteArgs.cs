using System;

namespace MinigameEngine.Infrastructure.Executor
{
    /// <summary>
    /// Args for update event of action.
    /// </summary>
    public class ExecuteArgs : EventArgs
    {
        public ExecuteArgs(object element)
        {
            this.Element = element;
        }

        /// <summary>
        /// Element is set only by the constructor and typed as object, so handlers must cast it.
        /// </summary>
        public object Element { get; private set; }
    }
}
