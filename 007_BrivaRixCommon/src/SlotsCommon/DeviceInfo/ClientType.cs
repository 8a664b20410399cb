namespace Slots.Common.DeviceInfo
{
    /// <summary>
    /// The kind of client the server is told it talks to (sent as client_type_id).
    /// </summary>
    public enum ClientType
    {
        AndroidGoogle,
        AndroidFacebook,
        AmazonSilk,
        FbWebSilk
    }
}
