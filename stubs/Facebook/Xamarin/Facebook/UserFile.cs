// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: the user who signs in, read from the JSON file FACEBOOK_USER_FILE names (facebook-user.json beside the program when unset).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace Xamarin.Facebook
{
    /// <summary>
    /// The file holds the user's Graph fields (id, first_name, last_name, email, ...), the lists
    /// "friends" and "invitable_friends" ({id, name, picture?}), the "refused_permissions" the
    /// user turns down when asked, and "cancel_login": true for a user who backs out of the login.
    /// It is read anew at each login and request, so a change shows at once.
    /// </summary>
    static class UserFile
    {
        public const string Variable = "FACEBOOK_USER_FILE";

        static readonly string[] settings = { "friends", "invitable_friends", "refused_permissions", "cancel_login" };

        public static string Path
        {
            get
            {
                var path = Environment.GetEnvironmentVariable(Variable);
                return string.IsNullOrEmpty(path) ? System.IO.Path.Combine(AppContext.BaseDirectory, "facebook-user.json") : path;
            }
        }

        /// <summary>The user, or null when no user file is there.</summary>
        public static JsonObject Load()
        {
            var path = Path;
            return File.Exists(path) ? (JsonObject)JsonNode.Parse(File.ReadAllText(path)) : null;
        }

        public static string Missing
        {
            get { return "no Facebook user: the user file " + Path + " is missing (set " + Variable + ")"; }
        }

        /// <summary>The user's Graph fields: all but the stand-in's own settings, with a name made of first and last.</summary>
        public static JsonObject Fields(JsonObject user)
        {
            var fields = new JsonObject();
            foreach (var field in user.Where(f => !settings.Contains(f.Key)))
                fields[field.Key] = field.Value == null ? null : field.Value.DeepClone();
            if (!fields.ContainsKey("name"))
                fields["name"] = string.Join(" ", new[] { Text(user, "first_name"), Text(user, "last_name") }.Where(n => !string.IsNullOrEmpty(n)));
            return fields;
        }

        public static IList<string> Strings(JsonObject user, string name)
        {
            var list = user[name] as JsonArray;
            return list == null ? new List<string>() : list.Select(item => item.GetValue<string>()).ToList();
        }

        public static IList<JsonObject> Objects(JsonObject user, string name)
        {
            var list = user[name] as JsonArray;
            return list == null ? new List<JsonObject>() : list.OfType<JsonObject>().ToList();
        }

        public static bool CancelsLogin(JsonObject user)
        {
            var cancel = user["cancel_login"];
            return cancel != null && cancel.GetValue<bool>();
        }

        public static string Text(JsonObject user, string name)
        {
            var value = user[name];
            return value == null ? null : value.ToString();
        }
    }
}
