using System;
using Slots.Common.Authentication;
using Slots.Common.Authentication.Flow;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby.Model.UserInfo;

namespace Slots.Common
{
    /// <summary>
    /// The logged-in player's session as the stages see it.
    /// </summary>
    public interface IGameSession
    {
        event Action<int> LevelChanged;

        AuthenticationState AuthenticationState { get; }
        SessionInfo SessionInfo { get; }
        ClientType ClientType { get; }
        UserInfo UserInfo { get; }
        int CurrentLevel { get; }
        long FacebookRewardCoins { get; }
        long WelcomeBonus { get; }
        long WelcomeBonusSocial { get; }
        void AddToCoins(long amount);
    }
}
