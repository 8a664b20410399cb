// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: the Graph API, answering from the user file for the session's user: me, friends, invitable friends, permissions, wall posts and OpenGraph actions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Android.OS;
using Org.Json;
using Xamarin.Facebook.Model;

namespace Xamarin.Facebook
{
    static class Graph
    {
        const string Email = "email";
        const string Friends = "user_friends";
        const string Publish = "publish_actions";

        /// <summary>The posts on each user's wall, by user id, newest first.</summary>
        static readonly Dictionary<string, JsonArray> walls = new Dictionary<string, JsonArray>();
        static int lastId;

        public static Response Answer(Session session, string graphPath, Bundle parameters, HttpMethod httpMethod)
        {
            if (session == null || !session.IsOpened)
                return Error(190, "Error validating access token: the session is not open");
            var user = UserFile.Load();
            if (user == null)
                return Error(-1, "graph.facebook.com can't be reached: " + UserFile.Missing);
            var path = graphPath.TrimStart('/');
            var granted = session.Permissions;
            if (httpMethod == HttpMethod.Get)
            {
                switch (path)
                {
                    case "me":
                        return Me(user, granted, parameters.GetString("fields"));
                    case "me/friends":
                        return People(user, "friends", granted, parameters.GetString("limit"), null);
                    case "me/invitable_friends":
                        return People(user, "invitable_friends", granted, null, parameters.GetString("excluded_ids"));
                    case "me/permissions":
                        return Data(granted.Select(p => (JsonNode)new JsonObject { ["permission"] = p, ["status"] = "granted" }));
                    case "me/feed":
                        lock (walls)
                            return Data(Wall(user).Select(post => post.DeepClone()));
                }
            }
            else if (path == "me/feed" || (path.StartsWith("me/") && path.Contains(':')))
            {
                if (!granted.Contains(Publish))
                    return Error(200, "(#200) The user hasn't authorized the application to perform this action");
                return Post(user, path, parameters);
            }
            return Error(2500, "Unknown path components: /" + path);
        }

        static Response Me(JsonObject user, IList<string> granted, string fields)
        {
            var me = UserFile.Fields(user);
            if (!granted.Contains(Email))
                me.Remove(Email);
            if (fields != null)
            {
                var asked = fields.Split(',').Select(f => f.Split('.', '{')[0].Trim()).ToList();
                foreach (var name in me.Select(f => f.Key).Where(name => !asked.Contains(name)).ToList())
                    me.Remove(name);
            }
            return Answer(me);
        }

        /// <summary>Friends (or friends to invite) as id, name and picture; none without the friends permission.</summary>
        static Response People(JsonObject user, string list, IList<string> granted, string limit, string excludedIds)
        {
            var people = granted.Contains(Friends) ? UserFile.Objects(user, list) : new List<JsonObject>();
            if (excludedIds != null)
            {
                var excluded = excludedIds.Trim('[', ']').Split(',').Select(id => id.Trim().Trim('\'', '"')).ToList();
                people = people.Where(p => !excluded.Contains(UserFile.Text(p, "id"))).ToList();
            }
            if (limit != null)
                people = people.Take(int.Parse(limit)).ToList();
            return Data(people.Select(p =>
            {
                var person = new JsonObject { ["id"] = UserFile.Text(p, "id"), ["name"] = UserFile.Text(p, "name") };
                if (p["picture"] != null)
                    person["picture"] = new JsonObject { ["data"] = new JsonObject { ["url"] = UserFile.Text(p, "picture") } };
                return (JsonNode)person;
            }));
        }

        /// <summary>A wall post is kept on the user's wall; an OpenGraph action only gets its id.</summary>
        static Response Post(JsonObject user, string path, Bundle parameters)
        {
            lock (walls)
            {
                var id = UserFile.Text(user, "id") + "_" + ++lastId;
                if (path == "me/feed")
                {
                    var post = new JsonObject { ["id"] = id };
                    foreach (var key in parameters.KeySet().Where(k => parameters.GetString(k) != null))
                        post[key] = parameters.GetString(key);
                    Wall(user).Insert(0, post);
                }
                return Answer(new JsonObject { ["id"] = id });
            }
        }

        static JsonArray Wall(JsonObject user)
        {
            var id = UserFile.Text(user, "id");
            JsonArray wall;
            if (!walls.TryGetValue(id, out wall))
                walls[id] = wall = new JsonArray();
            return wall;
        }

        static Response Data(IEnumerable<JsonNode> items)
        {
            return Answer(new JsonObject { ["data"] = new JsonArray(items.ToArray()) });
        }

        static Response Answer(JsonObject answer)
        {
            return new Response(new GraphObject(new JSONObject(answer.ToJsonString())), null);
        }

        static Response Error(int code, string message)
        {
            return new Response(null, new FacebookRequestError(code, message));
        }
    }
}
