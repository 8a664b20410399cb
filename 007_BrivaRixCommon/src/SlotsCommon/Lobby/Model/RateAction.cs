namespace Slots.Common.Lobby.Model
{
    /// <summary>
    /// The player's answer to the rate-us request, sent to the server.
    /// </summary>
    public enum RateAction
    {
        None,
        Agree,
        RespondLater,
        NeverRespond
    }
}
