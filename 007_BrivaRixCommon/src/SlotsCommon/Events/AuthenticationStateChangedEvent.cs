using Slots.Common.Authentication.Flow;

namespace Slots.Common.Events
{
    /// <summary>
    /// Sent when the player logs in or out.
    /// </summary>
    public class AuthenticationStateChangedEvent
    {
        public AuthenticationStateChangedEvent(AuthenticationState authenticationState)
        {
            AuthenticationState = authenticationState;
        }

        public AuthenticationState AuthenticationState { get; private set; }
    }
}
