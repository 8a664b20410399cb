namespace Slots.Common.Events
{
    /// <summary>
    /// Sent when the player asks to connect to the social network over the current screen (the
    /// lobby's connect button): the stage shown logs in again with it.
    /// </summary>
    public class SocialNetworkLoginRequestedEvent
    {
    }
}
