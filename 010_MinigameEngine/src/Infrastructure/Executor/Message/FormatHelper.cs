/*
 * Builds delegates that apply a .NET format string to one value with the invariant culture; e.g.
 * "F2" becomes "{0:F2}" and turns 3.14159 into "3.14".
 */
namespace MinigameEngine.Infrastructure.Executor.Message
{
    using System;
    using System.Globalization;

    public static class FormatHelper
    {
        public static Func<object, string> GetFormatter(string format)
        {
            return x => DataFormat(x, format);
        }

        private static string DataFormat(object data, string format)
        {
            format = $"{{0:{format}}}";
            return string.Format(CultureInfo.InvariantCulture, format, data);
        }
    }
}
