/*
 * Adapts the lobby's RequestFacade to the plugin-side IRequestFacade and binds every call to the
 * view context given at construction. Both methods forward to the wrapped facade. On an API
 * failure they log the error, raise ApiException and throw OperationCanceledException, so plugin
 * callers see a cancellation rather than the API error type.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Screens;
using Slots.Common.Exceptions;
using Slots.Common.Network;
using NLog;

namespace BrivaRix.Common.Stages.Plugin
{
    public class PluginRequestFacade : global::Plugin.Common.IRequestFacade
    {
        #region Constructors

        public PluginRequestFacade(RequestFacade facade, IViewContext viewContext)
        {
            _facade = facade;
            _viewContext = viewContext;
        }

        #endregion


        #region Properties

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The accessors store handlers in a private field that starts as a no-op delegate. Outside
        /// code cannot remove that no-op, so the field never becomes null and can be invoked
        /// without a null check.
        /// </summary>
        public event Action RetryingCanceled
        {
            add { _retryingCanceled += value; }
            remove { _retryingCanceled -= value; }
        }

        public event Action ApiException
        {
            add { _apiException += value; }
            remove { _apiException -= value; }
        }

        #endregion

        #region Methods

        public async Task<T> CallAndRepeatWhileFails<T>(Func<Task<T>> task, CancellationToken cancelToken = new CancellationToken())
        {
            try
            {
                var result = await _facade.CallAndRepeatWhileFails(task, _viewContext, cancelToken);
                return result;
            }
            catch (ApiRequestException ex)
            {
                Log.ErrorException("Plugin API exception", ex);
                _apiException();
                // The new OperationCanceledException does not carry the original as its inner
                // exception, so the details survive only in the log.
                throw new OperationCanceledException();
            }
            catch (RetryingCanceledException)
            {
                // This exception is rethrown with throw;, so callers still get
                // RetryingCanceledException with its original stack trace.
                _retryingCanceled();
                throw;
            }
        }

        public async Task<T> SafeCall<T>(Func<Task<T>> task, CancellationToken cancelToken = new CancellationToken())
        {
            try
            {
                SafeCallResult<T> result = await _facade.SafeCall(task, _viewContext, cancelToken);
                // An unsuccessful SafeCallResult is reported as a cancellation, with no log entry
                // and no event.
                if (!result.Success)
                    throw new OperationCanceledException();

                return result.Result;
            }
            catch (ApiRequestException ex)
            {
                Log.ErrorException("Plugin API exception", ex);
                _apiException();
                throw new OperationCanceledException();
            }
        }

        #endregion

        #region Support

        private readonly RequestFacade _facade;
        private readonly IViewContext _viewContext;
        private Action _retryingCanceled = () => { };
        private Action _apiException = () => { };

        #endregion
    }
}
