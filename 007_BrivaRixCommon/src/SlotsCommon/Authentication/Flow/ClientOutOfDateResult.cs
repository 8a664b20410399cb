namespace Slots.Common.Authentication.Flow
{
    /// <summary>
    /// The server lets this client version in no more.
    /// </summary>
    public class ClientOutOfDateResult : LoginFlowResult
    {
        public bool UpdateIsRequired { get; set; }
    }
}
