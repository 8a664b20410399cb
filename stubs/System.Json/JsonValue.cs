// Stand-in for System.Json (not served): a JSON value, parsed from text by System.Text.Json.
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace System.Json
{
    public abstract class JsonValue
    {
        /// <summary>Parses JSON text; a JSON null is a null value. Malformed text throws JsonException.</summary>
        public static JsonValue Parse(string jsonString)
        {
            using (var document = JsonDocument.Parse(jsonString))
                return From(document.RootElement);
        }

        static JsonValue From(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    return new JsonObject(element.EnumerateObject().Select(p => new Collections.Generic.KeyValuePair<string, JsonValue>(p.Name, From(p.Value))));
                case JsonValueKind.Array:
                    return new JsonArray(element.EnumerateArray().Select(From));
                case JsonValueKind.String:
                    return new JsonPrimitive(element.GetString());
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return new JsonPrimitive(element.GetBoolean());
                case JsonValueKind.Number:
                    long integer;
                    if (element.TryGetInt64(out integer))
                        return new JsonPrimitive(integer);
                    return new JsonPrimitive(element.GetDouble());
                default:
                    return null;
            }
        }

        internal abstract void Write(Utf8JsonWriter writer);

        internal static void Write(Utf8JsonWriter writer, JsonValue value)
        {
            if (value == null)
                writer.WriteNullValue();
            else
                value.Write(writer);
        }

        /// <summary>The value as JSON text: a string comes out quoted, a number as its digits.</summary>
        public override string ToString()
        {
            using (var stream = new IO.MemoryStream())
            {
                using (var writer = new Utf8JsonWriter(stream))
                    Write(writer);
                return Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static implicit operator string(JsonValue value)
        {
            return value == null ? null : Convert.ToString(((JsonPrimitive)value).Value, CultureInfo.InvariantCulture);
        }

        public static implicit operator long(JsonValue value)
        {
            return Convert.ToInt64(((JsonPrimitive)value).Value, CultureInfo.InvariantCulture);
        }
    }
}
