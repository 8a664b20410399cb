using System;
using System.Text;

namespace Slots.Common.Helpers
{
    public static class ExceptionHelper
    {
        /// <summary>
        /// The type, message and stack of the exception and of each inner one, outermost first.
        /// </summary>
        public static string GetExceptionDescription(Exception exception)
        {
            var description = new StringBuilder();
            for (var e = exception; e != null; e = e.InnerException)
            {
                if (e != exception)
                    description.AppendLine("---> inner exception:");
                description.AppendLine(e.GetType().FullName + ": " + e.Message);
                if (e.StackTrace != null)
                    description.AppendLine(e.StackTrace);
            }
            return description.ToString();
        }
    }
}
