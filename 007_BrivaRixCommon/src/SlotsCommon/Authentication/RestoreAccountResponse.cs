namespace Slots.Common.Authentication
{
    /// <summary>
    /// The account an account-restore token gave this device.
    /// </summary>
    public class RestoreAccountResponse
    {
        public long restoredUserId { get; set; }
    }
}
