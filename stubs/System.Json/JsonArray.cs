// Stand-in for System.Json (not served): a JSON array.
using System.Collections.Generic;
using System.Text.Json;

namespace System.Json
{
    public class JsonArray : JsonValue
    {
        readonly List<JsonValue> items;

        internal JsonArray(IEnumerable<JsonValue> items)
        {
            this.items = new List<JsonValue>(items);
        }

        internal override void Write(Utf8JsonWriter writer)
        {
            writer.WriteStartArray();
            foreach (var item in items)
                Write(writer, item);
            writer.WriteEndArray();
        }
    }
}
