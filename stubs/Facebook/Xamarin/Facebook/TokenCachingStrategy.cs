// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: where an opened session's token is kept for the next start, a file beside the user file (its name + ".token").
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace Xamarin.Facebook
{
    public class TokenCachingStrategy
    {
        internal static readonly TokenCachingStrategy Default = new TokenCachingStrategy();

        TokenCachingStrategy()
        {
        }

        static string Path
        {
            get { return UserFile.Path + ".token"; }
        }

        internal void Save(string applicationId, string token, long expires, IList<string> permissions)
        {
            var cache = new JsonObject
            {
                ["application_id"] = applicationId,
                ["token"] = token,
                ["expires"] = expires,
                ["permissions"] = new JsonArray(permissions.Select(p => (JsonNode)p).ToArray()),
            };
            File.WriteAllText(Path, cache.ToJsonString());
        }

        /// <summary>The cached token of the application, or null when none is kept.</summary>
        internal JsonObject Load(string applicationId)
        {
            if (!File.Exists(Path))
                return null;
            var cache = (JsonObject)JsonNode.Parse(File.ReadAllText(Path));
            return UserFile.Text(cache, "application_id") == applicationId ? cache : null;
        }

        internal void Clear()
        {
            File.Delete(Path);
        }
    }
}
