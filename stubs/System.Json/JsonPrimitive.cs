// Stand-in for System.Json (not served): a JSON string, number or boolean.
using System.Text.Json;

namespace System.Json
{
    public class JsonPrimitive : JsonValue
    {
        internal JsonPrimitive(string value)
        {
            Value = value;
        }

        internal JsonPrimitive(long value)
        {
            Value = value;
        }

        internal JsonPrimitive(double value)
        {
            Value = value;
        }

        internal JsonPrimitive(bool value)
        {
            Value = value;
        }

        internal object Value { get; private set; }

        internal override void Write(Utf8JsonWriter writer)
        {
            if (Value is string)
                writer.WriteStringValue((string)Value);
            else if (Value is bool)
                writer.WriteBooleanValue((bool)Value);
            else if (Value is long)
                writer.WriteNumberValue((long)Value);
            else
                writer.WriteNumberValue((double)Value);
        }
    }
}
