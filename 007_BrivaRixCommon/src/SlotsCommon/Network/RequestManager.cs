using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NLog;
using Slots.Common.Exceptions;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Utils;

namespace Slots.Common.Network
{
    /// <summary>
    /// Services queue their calls here; ForceMakeRequests (each frame, and right after a list of
    /// calls is started) sends what is queued, one POST per server, and completes each call with
    /// its result or with the exception its error calls for.
    /// </summary>
    public class RequestManager
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly DtoFormatter _formatter;
        private readonly IUriResolver _uriResolver;
        private readonly IHttpRequestProcessor _httpRequestProcessor;
        private readonly IDebugDisplay _debugDisplay;
        private readonly object _lock = new object();
        private List<Pending> _queue = new List<Pending>();
        private int _nextId;

        public RequestManager(DtoFormatter formatter, IUriResolver uriResolver, IHttpRequestProcessor httpRequestProcessor, IDebugDisplay debugDisplay)
        {
            _formatter = formatter;
            _uriResolver = uriResolver;
            _httpRequestProcessor = httpRequestProcessor;
            _debugDisplay = debugDisplay;
        }

        /// <summary>
        /// Queues the call; the task ends once a flush has sent it and its answer is read.
        /// </summary>
        public async Task<T> SendAsync<T>(ApiRequest request)
        {
            var pending = new Pending(request, typeof(T));
            lock (_lock)
            {
                pending.Id = ++_nextId;
                _queue.Add(pending);
            }
            return (T)await pending.Completion.Task.ConfigureAwait(false);
        }

        public void ForceMakeRequests()
        {
            List<Pending> queued;
            lock (_lock)
            {
                if (_queue.Count == 0)
                    return;
                queued = _queue;
                _queue = new List<Pending>();
            }
            foreach (var batch in queued.GroupBy(p => p.Request.Endpoint))
                SendBatchAsync(batch.Key, batch.ToList());
        }

        private async void SendBatchAsync(ServerEndpoint endpoint, List<Pending> calls)
        {
            string answerText;
            try
            {
                var uri = _uriResolver.GetServerUri(endpoint);
                answerText = await _httpRequestProcessor.PostJsonAsync(uri,
                    _formatter.FormatBatch(calls.Select(c => new KeyValuePair<int, ApiRequest>(c.Id, c.Request)))).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Log.WarnException("No answer from the " + endpoint + " server", e);
                foreach (var call in calls)
                    call.Completion.TrySetException(new NoResponseException("No answer from the " + endpoint + " server", e));
                return;
            }

            Dictionary<int, DtoFormatter.Answer> answers;
            try
            {
                answers = _formatter.ParseAnswers(answerText);
            }
            catch (Exception e)
            {
                foreach (var call in calls)
                    call.Completion.TrySetException(new BadResponseException("Unreadable answer from the " + endpoint + " server", e));
                return;
            }

            foreach (var call in calls)
            {
                DtoFormatter.Answer answer;
                if (!answers.TryGetValue(call.Id, out answer))
                {
                    call.Completion.TrySetException(new BadResponseException(string.Format("No answer to {0}.{1}", call.Request.Service, call.Request.Method)));
                    continue;
                }
                if (answer.ErrorCode.HasValue)
                {
                    call.Completion.TrySetException(ToException(answer.ErrorCode.Value, answer.ErrorMessage));
                    continue;
                }
                try
                {
                    call.Completion.TrySetResult(_formatter.ParseResult(answer.Result, call.ResultType));
                }
                catch (Exception e)
                {
                    call.Completion.TrySetException(new BadResponseException(string.Format("Unreadable result of {0}.{1}", call.Request.Service, call.Request.Method), e));
                }
            }
        }

        /// <summary>
        /// The exception a server error code stands for: maintenance, a lost session (-1101 and
        /// -1103 mean the player plays on another client, which is critical), an account restored
        /// elsewhere, or the server's own refusal.
        /// </summary>
        public static AppException ToException(int code, string message)
        {
            switch (code)
            {
                case -1000:
                    return new MaintenanceModeException(message);
                case -1101:
                case -1103:
                    return new SessionLostException(code, message, true);
                case -1102:
                    return new SessionLostException(code, message, false);
                case -1104:
                    return new AccountRestoredOnAnotherDeviceException(message);
                default:
                    return new ApiRequestException(code, message);
            }
        }

        private class Pending
        {
            public Pending(ApiRequest request, Type resultType)
            {
                Request = request;
                ResultType = resultType;
                Completion = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            }

            public int Id { get; set; }
            public ApiRequest Request { get; private set; }
            public Type ResultType { get; private set; }
            public TaskCompletionSource<object> Completion { get; private set; }
        }
    }
}
