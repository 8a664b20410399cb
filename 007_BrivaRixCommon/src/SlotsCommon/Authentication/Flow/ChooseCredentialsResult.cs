namespace Slots.Common.Authentication.Flow
{
    /// <summary>
    /// No automatic login: the player must choose how to log in.
    /// </summary>
    public class ChooseCredentialsResult : LoginFlowResult
    {
        public bool IsReturningUser { get; set; }
    }
}
