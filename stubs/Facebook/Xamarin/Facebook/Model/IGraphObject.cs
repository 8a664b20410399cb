// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: an object a Graph request answers.
using Org.Json;

namespace Xamarin.Facebook.Model
{
    public interface IGraphObject
    {
        JSONObject InnerJSONObject { get; }
    }
}
