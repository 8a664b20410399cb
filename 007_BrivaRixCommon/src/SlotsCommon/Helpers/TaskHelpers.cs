using System;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Helpers
{
    public static class TaskHelpers
    {
        public static readonly Task CompletedTask = Task.FromResult(true);

        /// <summary>
        /// The task's result, or OperationCanceledException as soon as the token is canceled;
        /// the task itself runs on.
        /// </summary>
        public static async Task<T> WithCancellation<T>(this Task<T> task, CancellationToken cancellationToken)
        {
            await WithCancellation((Task)task, cancellationToken);
            return await task;
        }

        public static async Task WithCancellation(this Task task, CancellationToken cancellationToken)
        {
            var canceled = new TaskCompletionSource<bool>();
            using (cancellationToken.Register(() => canceled.TrySetResult(true)))
            {
                if (await Task.WhenAny(task, canceled.Task) != task)
                    throw new OperationCanceledException(cancellationToken);
            }
            await task;
        }

        public static async Task<object> UpCastToObject<T>(this Task<T> task)
        {
            return await task;
        }

        /// <summary>
        /// The task's result, or null when it fails with TException; other failures go on.
        /// </summary>
        public static async Task<T> ReturnNullOnException<T, TException>(this Task<T> task)
            where T : class
            where TException : Exception
        {
            try
            {
                return await task;
            }
            catch (TException)
            {
                return null;
            }
        }

        /// <summary>
        /// Completes with the argument of the first time the event is raised, and is canceled
        /// with the token; the handler is removed either way.
        /// </summary>
        public static Task<T> FromEvent<T>(Action<Action<T>> subscribe, Action<Action<T>> unsubscribe, CancellationToken cancellationToken)
        {
            var completion = new TaskCompletionSource<T>();
            CancellationTokenRegistration registration = default(CancellationTokenRegistration);
            Action<T> handler = null;
            handler = result =>
            {
                unsubscribe(handler);
                registration.Dispose();
                completion.TrySetResult(result);
            };
            subscribe(handler);
            registration = cancellationToken.Register(() =>
            {
                unsubscribe(handler);
                completion.TrySetCanceled(cancellationToken);
            });
            return completion.Task;
        }
    }
}
