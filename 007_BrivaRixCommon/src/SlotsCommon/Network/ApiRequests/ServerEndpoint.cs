namespace Slots.Common.Network.ApiRequests
{
    /// <summary>
    /// The game's RPC servers: the config's server_path, lobby_server_path and coupon_server_path.
    /// </summary>
    public enum ServerEndpoint
    {
        Server,
        Lobby,
        Coupon
    }
}
