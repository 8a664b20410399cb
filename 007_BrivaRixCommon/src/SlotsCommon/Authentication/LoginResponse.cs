namespace Slots.Common.Authentication
{
    /// <summary>
    /// The server's answer to a login: the session, whether the player is new or returning, the
    /// welcome coins, the balance, and the merge the device's guest progress allows. When an update
    /// is required nothing else is set.
    /// </summary>
    public class LoginResponse
    {
        public SessionInfo sessionInfo { get; set; }
        public bool newUser { get; set; }
        public bool returningUser { get; set; }
        public bool updateRequired { get; set; }
        public long balance { get; set; }
        public long welcomeBonus { get; set; }
        public long welcomeBonusSocial { get; set; }
        public MergeInfo merge { get; set; }
    }
}
