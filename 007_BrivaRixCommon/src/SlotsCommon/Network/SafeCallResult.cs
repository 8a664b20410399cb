namespace Slots.Common.Network
{
    /// <summary>
    /// Outcome of a request made through RequestFacade.SafeCall: Success is false when the request
    /// got no answer, and Result then stays at its default.
    /// </summary>
    public class SafeCallResult<T>
    {
        public T Result { get; set; }
        public bool Success { get; set; }
    }
}
