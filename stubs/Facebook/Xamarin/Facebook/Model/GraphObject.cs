// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: an answered object, over its JSON.
using Org.Json;

namespace Xamarin.Facebook.Model
{
    class GraphObject : Java.Lang.Object, IGraphObject
    {
        public GraphObject(JSONObject innerJSONObject)
        {
            InnerJSONObject = innerJSONObject;
        }

        public JSONObject InnerJSONObject { get; }

        /// <summary>The field's text, or null when the object has no such field.</summary>
        protected string Field(string name)
        {
            return InnerJSONObject.Has(name) ? InnerJSONObject.GetString(name) : null;
        }
    }
}
