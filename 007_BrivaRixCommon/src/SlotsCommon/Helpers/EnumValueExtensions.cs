using System;
using System.Collections.Concurrent;
using System.Reflection;
using Evtero;

namespace Slots.Common.Helpers
{
    public static class EnumValueExtensions
    {
        private static readonly ConcurrentDictionary<Enum, string> Values = new ConcurrentDictionary<Enum, string>();

        /// <summary>
        /// The text of the member's [Value], or its name when it has none.
        /// </summary>
        public static string String(this Enum value)
        {
            return Values.GetOrAdd(value, v =>
            {
                var name = v.ToString();
                var field = v.GetType().GetField(name);
                var attribute = field != null ? field.GetCustomAttribute<ValueAttribute>() : null;
                return attribute != null ? attribute.Value : name;
            });
        }

        public static FastString ToFastString(this Enum value)
        {
            return FastString.Make(value.String());
        }
    }
}
