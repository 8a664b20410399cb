// Stand-in for the Android host (Mono.Android): org.json.JSONObject, a JSON object read through System.Text.Json.
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using Android.Runtime;

namespace Org.Json
{
    [Register("org/json/JSONObject", DoNotGenerateAcw = true)]
    public class JSONObject : Java.Lang.Object
    {
        readonly JsonObject json;

        protected JSONObject(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public JSONObject(string json)
        {
            try
            {
                this.json = JsonNode.Parse(json) as JsonObject;
            }
            catch (JsonException e)
            {
                throw new JSONException(e.Message);
            }
            if (this.json == null)
                throw new JSONException("not a JSON object: " + json);
        }

        internal JSONObject(JsonObject json)
        {
            this.json = json;
        }

        public bool Has(string name)
        {
            return json.ContainsKey(name);
        }

        /// <summary>The value under the name: a JSONObject, a JSONArray, or a value whose text is the string or number.</summary>
        public Java.Lang.Object Get(string name)
        {
            JsonNode node;
            if (!json.TryGetPropertyValue(name, out node))
                throw new JSONException("No value for " + name);
            return JSONValue.Wrap(node);
        }

        public JSONObject GetJSONObject(string name)
        {
            var value = Get(name) as JSONObject;
            if (value == null)
                throw new JSONException("Value at " + name + " is not a JSONObject");
            return value;
        }

        public JSONArray GetJSONArray(string name)
        {
            var value = Get(name) as JSONArray;
            if (value == null)
                throw new JSONException("Value at " + name + " is not a JSONArray");
            return value;
        }

        public string GetString(string name)
        {
            return Get(name).ToString();
        }

        /// <summary>The number under the name (or a string holding one), its fraction dropped.</summary>
        public int GetInt(string name)
        {
            double value;
            if (!double.TryParse(Get(name).ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                throw new JSONException("Value at " + name + " is not an int");
            return (int)value;
        }

        public override string ToString()
        {
            return json.ToJsonString();
        }
    }
}
