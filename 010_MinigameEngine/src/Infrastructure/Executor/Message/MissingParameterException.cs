/*
 * Thrown when an expression names a message property that is missing or null, with the name given
 * by ParamName and placed in the message text.
 */
namespace MinigameEngine.Infrastructure.Executor.Message
{
    using System;

    public class MissingParameterException : Exception
    {
        private readonly string _parameterName;

        public MissingParameterException(string parameterName)
            : base($"Required parameter: {parameterName}")
        {
            _parameterName = parameterName;
        }

        /// <summary>
        /// E.g. "Bad input" and "score" give the message "Bad input. Required parameter: score".
        /// </summary>
        public MissingParameterException(string parameterName, string message)
            : base($"{message}. Required parameter: {parameterName}")
        {
            _parameterName = parameterName;
        }

        public string ParamName => _parameterName;
    }
}
