// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: an answered user, its fields read from its JSON.
using Org.Json;

namespace Xamarin.Facebook.Model
{
    sealed class GraphUser : GraphObject, IGraphUser
    {
        public GraphUser(JSONObject innerJSONObject) : base(innerJSONObject)
        {
        }

        public string Id { get { return Field("id"); } }
        public string Name { get { return Field("name"); } }
        public string FirstName { get { return Field("first_name"); } }
        public string MiddleName { get { return Field("middle_name"); } }
        public string LastName { get { return Field("last_name"); } }
        public string Link { get { return Field("link"); } }
        public string Username { get { return Field("username"); } }
        public string Birthday { get { return Field("birthday"); } }
    }
}
