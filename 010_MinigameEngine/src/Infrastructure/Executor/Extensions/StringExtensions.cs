/*
 * Helpers for the {name} placeholder syntax used by message expressions, looking only at the first
 * '{' and the first '}'.
 */
namespace MinigameEngine.Infrastructure.Executor.Extensions
{
    using System;

    public static class StringExtensions
    {
        public static bool ContainsCurlyBraces(this string expression)
        {
            return expression.Contains("{") && expression.Contains("}") && expression.IndexOf('{') < expression.IndexOf('}');
        }

        public static string GetStringBetweenCurlyBraces(this string expression)
        {
            var open = expression.IndexOf('{');
            var end = expression.IndexOf('}');
            if (open < 0 || end < 0 || end < open)
            {
                return String.Empty;
            }

            // E.g. "Score: {points}!" gives open 7 and end 14, so Substring(8, 6) returns
            // "points".
            return expression.Substring(open + 1, end - open-1);
        }

        public static string WrappedWithCurlyBraces(this string expression)
        {
            return $"{{{expression}}}";
        }

        /// <summary>
        /// Only the first and last characters are checked, and an empty string throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static bool JustParameterInCurlyBraces(this string expression)
        {
            return expression[0] == '{' && expression[expression.Length - 1] == '}';
        }
    }
}
