using System;
using System.Collections.Generic;
using System.Linq;
using ServiceStack.Text;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Network
{
    /// <summary>
    /// Writes a batch of calls and reads the server's answers in the game server's JSON form (the
    /// protocol is written down at the top of stubs/GameServer/Program.cs), through
    /// ServiceStack.Text. A field of a base type is read as the class its "__type" names.
    /// </summary>
    public class DtoFormatter
    {
        static DtoFormatter()
        {
            JsConfig.AllowRuntimeTypeInTypesWithNamespaces.Add("Slots.Common.Lobby.Model.UserInfo");
            JsConfig.AllowRuntimeTypeInTypesWithNamespaces.Add("Slots.Common.Lobby.Model.Bonus");
            JsConfig.AllowRuntimeTypeInTypesWithNamespaces.Add("Slots.Common.Lobby.Model.Payments");
        }

        public string FormatBatch(IEnumerable<KeyValuePair<int, ApiRequest>> calls)
        {
            return JsonSerializer.SerializeToString(new Batch
            {
                calls = calls.Select(c => new Call
                {
                    id = c.Key,
                    service = c.Value.Service,
                    method = c.Value.Method,
                    session = c.Value.Session,
                    args = c.Value.Args
                }).ToList()
            });
        }

        /// <summary>
        /// The answers by call id. Throws when the text is not a batch answer.
        /// </summary>
        public Dictionary<int, Answer> ParseAnswers(string json)
        {
            var answers = JsonObject.Parse(json).ArrayObjects("answers");
            if (answers == null)
                throw new FormatException("no answers");
            return answers.ToDictionary(a => a.Get<int>("id"), a => a.ContainsKey("error")
                ? new Answer { ErrorCode = a.Object("error").Get<int>("code"), ErrorMessage = a.Object("error").Get("message") }
                : new Answer { Result = a.Child("result") });
        }

        public object ParseResult(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(string))
                return json;
            return JsonSerializer.DeserializeFromString(json, type);
        }

        /// <summary>
        /// One answer: the result's JSON, or the error the server gave.
        /// </summary>
        public class Answer
        {
            public string Result { get; set; }
            public int? ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
        }

        private class Batch
        {
            public List<Call> calls { get; set; }
        }

        private class Call
        {
            public int id { get; set; }
            public string service { get; set; }
            public string method { get; set; }
            public string session { get; set; }
            public Dictionary<string, object> args { get; set; }
        }
    }
}
