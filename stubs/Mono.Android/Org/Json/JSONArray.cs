// Stand-in for the Android host (Mono.Android): org.json.JSONArray, a JSON array read through System.Text.Json.
using System.Text.Json.Nodes;
using Android.Runtime;

namespace Org.Json
{
    [Register("org/json/JSONArray", DoNotGenerateAcw = true)]
    public class JSONArray : Java.Lang.Object
    {
        readonly JsonArray json;

        internal JSONArray(JsonArray json)
        {
            this.json = json;
        }

        public int Length()
        {
            return json.Count;
        }

        public JSONObject GetJSONObject(int index)
        {
            if (index < 0 || index >= json.Count)
                throw new JSONException("Index " + index + " out of range [0.." + json.Count + ")");
            var value = JSONValue.Wrap(json[index]) as JSONObject;
            if (value == null)
                throw new JSONException("Value at " + index + " is not a JSONObject");
            return value;
        }

        public override string ToString()
        {
            return json.ToJsonString();
        }
    }
}
