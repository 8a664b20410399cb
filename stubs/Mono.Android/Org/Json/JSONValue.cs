// Stand-in for the Android host (Mono.Android): a string, number, boolean or null of org.json, as the Java object it is read as; its text is the value's.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Org.Json
{
    sealed class JSONValue : Java.Lang.Object
    {
        readonly JsonNode node;

        JSONValue(JsonNode node)
        {
            this.node = node;
        }

        internal static Java.Lang.Object Wrap(JsonNode node)
        {
            if (node is JsonObject)
                return new JSONObject((JsonObject)node);
            if (node is JsonArray)
                return new JSONArray((JsonArray)node);
            return new JSONValue(node);
        }

        public override string ToString()
        {
            if (node == null)
                return "null";
            return node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : node.ToJsonString();
        }
    }
}
