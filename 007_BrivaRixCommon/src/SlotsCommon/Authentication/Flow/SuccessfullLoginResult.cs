namespace Slots.Common.Authentication.Flow
{
    /// <summary>
    /// The player is logged in.
    /// </summary>
    public class SuccessfullLoginResult : LoginFlowResult
    {
        public SuccessfullLoginResult(AuthenticationState state)
        {
            State = state;
        }

        public AuthenticationState State { get; private set; }
        public bool IsNewUser { get; set; }
        public bool IsReturningUser { get; set; }
    }
}
