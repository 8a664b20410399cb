// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: a Graph request, answered off the calling thread from the user file (see Graph).
using System;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Facebook.Model;

namespace Xamarin.Facebook
{
    public class Request : Java.Lang.Object
    {
        readonly Session session;
        readonly string graphPath;
        readonly HttpMethod httpMethod;
        readonly ICallback callback;

        public Request(Session session, string graphPath, Bundle parameters, HttpMethod httpMethod, ICallback callback)
        {
            this.session = session;
            this.graphPath = graphPath;
            this.httpMethod = httpMethod;
            this.callback = callback;
            Parameters = parameters ?? new Bundle();
        }

        public Bundle Parameters { get; }

        public static Request NewMeRequest(Session session, IGraphUserCallback callback)
        {
            return new Request(session, "me", null, HttpMethod.Get, new GraphUserCallback(callback));
        }

        public static Request NewGraphPathRequest(Session session, string graphPath, ICallback callback)
        {
            return new Request(session, graphPath, null, HttpMethod.Get, callback);
        }

        public void ExecuteAsync()
        {
            Task.Run(() =>
            {
                Response response;
                try
                {
                    response = Graph.Answer(session, graphPath, Parameters, httpMethod);
                }
                catch (Exception e)
                {
                    // A request that can't be answered (an unreadable user file) comes back as its error.
                    response = new Response(null, new FacebookRequestError(-1, e.Message));
                }
                if (callback != null)
                    callback.OnCompleted(response);
            });
        }

        public interface ICallback
        {
            void OnCompleted(Response response);
        }

        public interface IGraphUserCallback
        {
            void OnCompleted(IGraphUser user, Response response);
        }

        /// <summary>Hands a "me" answer on as the user it describes.</summary>
        sealed class GraphUserCallback : Java.Lang.Object, ICallback
        {
            readonly IGraphUserCallback callback;

            public GraphUserCallback(IGraphUserCallback callback)
            {
                this.callback = callback;
            }

            public void OnCompleted(Response response)
            {
                var user = response.GraphObject == null ? null : new GraphUser(response.GraphObject.InnerJSONObject);
                callback.OnCompleted(user, response);
            }
        }
    }
}
