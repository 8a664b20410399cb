using System;
using System.Threading;
using System.Threading.Tasks;

namespace Plugin.Common
{
    /// <summary>
    /// How a plugin calls the game server: through the host's retrying facade, which shows the
    /// host's connection popups and turns a lost call into a cancellation.
    /// </summary>
    public interface IRequestFacade
    {
        Task<T> CallAndRepeatWhileFails<T>(Func<Task<T>> task, CancellationToken cancelToken = new CancellationToken());

        Task<T> SafeCall<T>(Func<Task<T>> task, CancellationToken cancelToken = new CancellationToken());
    }
}
