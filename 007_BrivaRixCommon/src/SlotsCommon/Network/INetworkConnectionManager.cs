using System;

namespace Slots.Common.Network
{
    /// <summary>
    /// The device's network connection, and a notice each time its kind changes.
    /// </summary>
    public interface INetworkConnectionManager
    {
        event Action<NetworkConnection> Changed;

        NetworkConnection ConnectionType { get; }

        void CheckConnection();
    }
}
