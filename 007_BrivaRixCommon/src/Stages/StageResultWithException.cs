using System;

namespace BrivaRix.Common.Stages
{
    /// <summary>
    /// Result of a stage that hands the exception it ended with to the stage that showed it,
    /// instead of throwing it; null when the stage ended without one.
    /// </summary>
    public class StageResultWithException : StageResultBase
    {
        public StageResultWithException()
        {
        }

        public StageResultWithException(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; set; }
    }
}
