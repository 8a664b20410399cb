using System.Collections.Generic;

namespace Slots.Common.Utils
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// The value kept under the key, or the default when there is none.
        /// </summary>
        public static T GetWithDefault<T>(this IDictionary<string, object> dictionary, string key, T defaultValue)
        {
            object value;
            return dictionary.TryGetValue(key, out value) ? (T)value : defaultValue;
        }
    }
}
