// Stand-in for System.Json (not served): a JSON object.
using System.Collections.Generic;
using System.Text.Json;

namespace System.Json
{
    public class JsonObject : JsonValue
    {
        readonly Dictionary<string, JsonValue> map = new Dictionary<string, JsonValue>();

        internal JsonObject(IEnumerable<KeyValuePair<string, JsonValue>> items)
        {
            foreach (var item in items)
                map[item.Key] = item.Value;
        }

        /// <summary>A missing key throws KeyNotFoundException.</summary>
        public JsonValue this[string key]
        {
            get { return map[key]; }
        }

        public bool ContainsKey(string key)
        {
            return map.ContainsKey(key);
        }

        internal override void Write(Utf8JsonWriter writer)
        {
            writer.WriteStartObject();
            foreach (var member in map)
            {
                writer.WritePropertyName(member.Key);
                Write(writer, member.Value);
            }
            writer.WriteEndObject();
        }
    }
}
