using System;
using System.Threading.Tasks;
using Slots.Common.Exceptions;

namespace Slots.Common.Network
{
    /// <summary>
    /// Server calls made on behalf of a screen. This plain form shows nothing: a call that gets no
    /// answer comes back with Success false, and any other failure is thrown.
    /// </summary>
    public abstract class RequestFacadeBase
    {
        public async Task<SafeCallResult<T>> SafeCall<T>(Func<Task<T>> task)
        {
            var result = new SafeCallResult<T>();
            try
            {
                result.Result = await task();
                result.Success = true;
            }
            catch (NoResponseException)
            {
            }
            return result;
        }
    }
}
